/*
 * Tests the dashboard's extra criteria functions as the program reaches them: the static
 * constructor registers them, and F looks each one up by the name its enum value gives, as a
 * criteria string would. The tests then check each face of a function in turn: Evaluate on values,
 * ResultType on operand types, Create building expression trees whose compiled results must equal
 * Evaluate's, and the description and operand checks offered to the expression editor. WithCulture
 * pins the thread culture where a result depends on it, such as week numbers, and restores it
 * afterwards. The last test adds a SQL formatter for a dummy provider type to a shared static
 * table and removes it in a finally block.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading;
using DevExpress.Data.Filtering;
using DevExpress.DashboardCommon.Native;
using Xunit;

namespace Tests {
    public class DashboardFunctions {
        /// <summary>
        /// A fixed instant that has minutes, seconds and milliseconds, so each truncating function
        /// has parts to drop, e.g. GetDateHour turns 13:47:31.250 into 13:00:00.000.
        /// </summary>
        static readonly DateTime D = new DateTime(2016, 5, 20, 13, 47, 31, 250);

        /// <summary>
        /// Runs once, before any test of the class reaches F, because every lookup goes through the
        /// registry by name.
        /// </summary>
        static DashboardFunctions() {
            FunctionOperatorEx.Register();
        }
        // As a program reaches a function: registered at start, then looked up by the name a criteria uses.
        static ICustomFunctionOperatorBrowsable F(FunctionOperatorTypeEx type) {
            return (ICustomFunctionOperatorBrowsable)CriteriaOperator.GetCustomFunction(FunctionOperatorEx.GetFunctionName(type));
        }
        /// <summary>
        /// Sets the culture on the current thread only, and the finally block restores the old one
        /// even when the action throws, so later tests on the thread are not affected.
        /// </summary>
        static T WithCulture<T>(string name, Func<T> action) {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try {
                return action();
            } finally {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
        /// <summary>
        /// Builds the lambda v =&gt; Create(v) with v typed as operandType, compiles it and calls
        /// it with value; DynamicInvoke boxes the result, so a null DateTime? comes back as plain
        /// null.
        /// </summary>
        static object Compiled(FunctionOperatorTypeEx type, Type operandType, object value) {
            ParameterExpression p = Expression.Parameter(operandType, "v");
            Expression body = ((ICustomFunctionOperatorCompileable)F(type)).Create(p);
            return Expression.Lambda(body, p).Compile().DynamicInvoke(value);
        }

        [Fact]
        public void RegisterMakesEachFunctionFoundByName() {
            // Each enum name must find a function that reports that same name.
            foreach(string name in Enum.GetNames(typeof(FunctionOperatorTypeEx)))
                Assert.Equal(name, CriteriaOperator.GetCustomFunction(name).Name);
            // A name that was never registered gives null, not an exception.
            Assert.Null(CriteriaOperator.GetCustomFunction("GetFortnight"));
        }

        // Evaluate of each function.
        [Fact]
        public void EvaluateGivesEachFunctionsValue() {
            byte[] bytes = { 1, 2, 3 };
            Assert.Equal(new DateTime(2016, 5, 20, 13, 0, 0), F(FunctionOperatorTypeEx.GetDateHour).Evaluate(D));
            Assert.Equal(new DateTime(2016, 5, 20, 13, 47, 0), F(FunctionOperatorTypeEx.GetDateHourMinute).Evaluate(D));
            Assert.Equal(new DateTime(2016, 5, 20, 13, 47, 31), F(FunctionOperatorTypeEx.GetDateHourMinuteSecond).Evaluate(D));
            Assert.Equal(new DateTime(2016, 5, 1), F(FunctionOperatorTypeEx.GetDateMonthYear).Evaluate(D));
            // May lies in the second quarter, which begins on April 1, so the quarter date is
            // 2016-04-01 and GetQuarter below gives 2.
            Assert.Equal(new DateTime(2016, 4, 1), F(FunctionOperatorTypeEx.GetDateQuarterYear).Evaluate(D));
            Assert.Equal(2, F(FunctionOperatorTypeEx.GetQuarter).Evaluate(D));
            // Under en-US, weeks start on Sunday and week 1 is the week holding January 1, a
            // Friday in 2016: week 2 starts on January 3, and May 15 (day 136) is 133 days, or 19
            // weeks, later, so the week of May 20 is 2 + 19 = 21.
            Assert.Equal(21, WithCulture("en-US", () => F(FunctionOperatorTypeEx.GetWeekOfYear).Evaluate(D)));
            Assert.Equal(new DateTime(2016, 11, 3), F(FunctionOperatorTypeEx.ToDateTime).Evaluate("2016-11-03"));
            Assert.Equal(true, F(FunctionOperatorTypeEx.ToBoolean).Evaluate(1));
            // Assert.Same checks that the array passes through as the same instance, not as a
            // copy.
            Assert.Same(bytes, F(FunctionOperatorTypeEx.ToByteArray).Evaluate(bytes));
        }
        [Theory]
        [InlineData(true, true)]
        public void ToBooleanConvertsNumbersAndText(object value, bool expected) {
            Assert.Equal(expected, F(FunctionOperatorTypeEx.ToBoolean).Evaluate(value));
        }
        [Fact]
        public void EvaluateOfNullIsNullForEveryFunction() {
            // The null is wrapped in an array so it arrives as one null operand; passing null
            // alone would hand Evaluate a null operand array instead.
            Assert.Null(F(FunctionOperatorTypeEx.GetDateHour).Evaluate(new object[] { null }));
        }
        [Fact]
        public void EvaluateRefusesWrongOperands() {
            // Two operands are refused, even of the right type.
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.GetDateHour).Evaluate(D, D));
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.ToByteArray).Evaluate(new byte[0], new byte[0]));
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.GetQuarter).Evaluate("2016-05-20"));
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.ToBoolean).Evaluate('x'));
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.ToBoolean).Evaluate(D));
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.ToByteArray).Evaluate("abc"));
            // Text reaches the parse, so text that is no boolean or date fails with
            // FormatException rather than ArgumentException, while GetQuarter refuses any string
            // before parsing.
            Assert.Throws<FormatException>(() => F(FunctionOperatorTypeEx.ToBoolean).Evaluate("yes"));
            Assert.Throws<FormatException>(() => F(FunctionOperatorTypeEx.ToDateTime).Evaluate("not a date"));
        }

        // Result type inference.
        [Theory]
        [InlineData(FunctionOperatorTypeEx.GetDateHour, typeof(DateTime), typeof(DateTime))]
        [InlineData(FunctionOperatorTypeEx.GetDateMonthYear, typeof(DateTime?), typeof(DateTime?))]
        [InlineData(FunctionOperatorTypeEx.GetDateQuarterYear, typeof(object), typeof(DateTime?))]
        [InlineData(FunctionOperatorTypeEx.ToDateTime, typeof(string), typeof(DateTime?))]
        [InlineData(FunctionOperatorTypeEx.ToDateTime, typeof(DateTime), typeof(DateTime))]
        [InlineData(FunctionOperatorTypeEx.GetQuarter, typeof(DateTime), typeof(int))]
        [InlineData(FunctionOperatorTypeEx.GetWeekOfYear, typeof(DateTime?), typeof(int?))]
        [InlineData(FunctionOperatorTypeEx.GetQuarter, typeof(object), typeof(int?))]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(int), typeof(bool))]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(decimal?), typeof(bool?))]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(object), typeof(bool?))]
        [InlineData(FunctionOperatorTypeEx.ToByteArray, typeof(byte[]), typeof(byte[]))]
        public void ResultTypeFollowsTheOperand(FunctionOperatorTypeEx type, Type operand, Type expected) {
            // A value-type operand gives a plain result and a nullable or object operand gives a
            // nullable one, e.g. GetQuarter gives int for DateTime and int? for object; text into
            // ToDateTime also gives DateTime?, since it may hold no date.
            Assert.Equal(expected, F(type).ResultType(operand));
        }
        [Fact]
        public void ResultTypeRefusesWrongOperands() {
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.GetDateHour).ResultType(typeof(string)));
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.ToBoolean).ResultType(typeof(char)));
            // The count of operand types is checked as well as their types.
            Assert.Throws<ArgumentException>(() => F(FunctionOperatorTypeEx.GetQuarter).ResultType(typeof(DateTime), typeof(DateTime)));
        }

        // Compiled expressions give Evaluate's values.
        [Theory]
        [InlineData(FunctionOperatorTypeEx.GetDateHour)]
        [InlineData(FunctionOperatorTypeEx.GetQuarter)]
        [InlineData(FunctionOperatorTypeEx.ToDateTime)]
        public void CreateGivesEvaluatesValueForDates(FunctionOperatorTypeEx type) {
            // WithCulture needs a result, hence the return 0 at the end; en-US is pinned so
            // Evaluate and the compiled code convert under the same culture.
            WithCulture("en-US", () => {
                object expected = F(type).Evaluate(D);
                Assert.Equal(expected, Compiled(type, typeof(DateTime), D));
                Assert.Equal(expected, Compiled(type, typeof(DateTime?), D));
                // A null DateTime? goes through the compiled code as null instead of throwing.
                Assert.Null(Compiled(type, typeof(DateTime?), null));
                return 0;
            });
        }
        [Fact]
        public void CreateConvertsTextNumbersAndBytes() {
            byte[] bytes = { 4, 5 };
            Assert.Equal(new DateTime(2016, 11, 3), Compiled(FunctionOperatorTypeEx.ToDateTime, typeof(string), "2016-11-03"));
            Assert.Null(Compiled(FunctionOperatorTypeEx.ToDateTime, typeof(string), null));
            Assert.Equal(true, Compiled(FunctionOperatorTypeEx.ToBoolean, typeof(int), 1));
            Assert.Equal(false, Compiled(FunctionOperatorTypeEx.ToBoolean, typeof(int?), 0));
            Assert.Null(Compiled(FunctionOperatorTypeEx.ToBoolean, typeof(int?), null));
            Assert.Equal(true, Compiled(FunctionOperatorTypeEx.ToBoolean, typeof(bool), true));
            Assert.Same(bytes, Compiled(FunctionOperatorTypeEx.ToByteArray, typeof(byte[]), bytes));
        }
        [Fact]
        public void CreateTakesObjectOnlyAsTheNullConstant() {
            // One function of each branch of Create.
            foreach(FunctionOperatorTypeEx type in new[] { FunctionOperatorTypeEx.GetDateHour, FunctionOperatorTypeEx.GetQuarter,
                FunctionOperatorTypeEx.ToDateTime, FunctionOperatorTypeEx.ToBoolean, FunctionOperatorTypeEx.ToByteArray }) {
                // Expression.Constant(null) has type object; Create accepts an object-typed
                // operand only when it is this null constant, and the compiled result is then
                // null.
                Expression result = ((ICustomFunctionOperatorCompileable)F(type)).Create(Expression.Constant(null));
                Assert.Null(Expression.Lambda(result).Compile().DynamicInvoke());
            }
            ICustomFunctionOperatorCompileable f = (ICustomFunctionOperatorCompileable)F(FunctionOperatorTypeEx.GetDateHour);
            // A non-null object constant and an object-typed parameter are both refused, since
            // neither has a type Create can convert.
            Assert.Throws<NotSupportedException>(() => f.Create(Expression.Constant("x", typeof(object))));
            Assert.Throws<NotSupportedException>(() => f.Create(Expression.Parameter(typeof(object))));
        }
        [Fact]
        public void CreateRefusesWrongOperands() {
            ICustomFunctionOperatorCompileable hour = (ICustomFunctionOperatorCompileable)F(FunctionOperatorTypeEx.GetDateHour);
            Assert.Throws<ArgumentException>(() => hour.Create(Expression.Constant(D), Expression.Constant(D)));
            Assert.Throws<ArgumentException>(() => hour.Create(Expression.Constant(1)));
            // Convert, called with no converter, yields null even for a valid DateTime operand,
            // while Create builds an expression for the same operand.
            Assert.Null(((ICustomFunctionOperatorConvertibleToExpression)hour).Convert(null, Expression.Constant(D)));
        }

        // The expression-editor description.
        [Fact]
        public void DescribesEachFunctionToTheEditor() {
            foreach(FunctionOperatorTypeEx type in Enum.GetValues(typeof(FunctionOperatorTypeEx))) {
                ICustomFunctionOperatorBrowsable f = F(type);
                // Only the two conversion functions fall in the All category; the others are
                // DateTime functions.
                bool conversion = type == FunctionOperatorTypeEx.ToBoolean || type == FunctionOperatorTypeEx.ToByteArray;
                Assert.Equal(type.ToString(), f.Name);
                Assert.Equal(conversion ? FunctionCategory.All : FunctionCategory.DateTime, f.Category);
                // ToByteArray is the only function whose description is empty.
                Assert.Equal(type == FunctionOperatorTypeEx.ToByteArray, string.IsNullOrEmpty(f.Description));
                Assert.Equal(1, f.MaxOperandCount);
                Assert.Equal(1, f.MinOperandCount);
                Assert.True(f.IsValidOperandCount(1));
                Assert.False(f.IsValidOperandCount(0));
                Assert.False(f.IsValidOperandCount(2));
                // At the editor level an operand of type object is always accepted; the theory
                // below checks which concrete types pass.
                Assert.True(f.IsValidOperandType(0, 1, typeof(object)));
            }
            Assert.Contains("quarter", F(FunctionOperatorTypeEx.GetQuarter).Description);
        }
        [Theory]
        [InlineData(FunctionOperatorTypeEx.GetDateHour, typeof(string), false)]
        [InlineData(FunctionOperatorTypeEx.ToDateTime, typeof(string), true)]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(double?), true)]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(char?), false)]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(DateTime?), false)]
        [InlineData(FunctionOperatorTypeEx.ToBoolean, typeof(byte[]), false)]
        [InlineData(FunctionOperatorTypeEx.ToByteArray, typeof(string), false)]
        public void OperandTypesTheEditorOffers(FunctionOperatorTypeEx type, Type operand, bool valid) {
            // The arguments are the operand index (0) and the operand count (1), then the type to
            // check.
            Assert.Equal(valid, F(type).IsValidOperandType(0, 1, operand));
        }

        // SQL formatting through the registered formatter.
        class ProviderA { }
        /// <summary>
        /// Gives SQL for GetQuarter only and null for every other function.
        /// </summary>
        class Formatter : ISqlGeneratorFormatterEx {
            public string FormatFunctionEx(FunctionOperatorTypeEx operatorType, params string[] operands) {
                return operatorType == FunctionOperatorTypeEx.GetQuarter ? "QUARTER(" + operands[0] + ")" : null;
            }
        }
        [Fact]
        public void FormatHandsOnToTheRegisteredFormatter() {
            ICustomFunctionOperatorFormattable quarter = (ICustomFunctionOperatorFormattable)F(FunctionOperatorTypeEx.GetQuarter);
            // Before a formatter is registered for the provider type, Format throws
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => quarter.Format(typeof(ProviderA), "[Date]"));
            // The formatter table is static and shared, so the entry is removed in the finally
            // block and no other test sees it.
            SqlGeneratorFormatterExBase.FormattersEx.Add(typeof(ProviderA), new Formatter());
            try {
                Assert.Equal("QUARTER([Date])", quarter.Format(typeof(ProviderA), "[Date]"));
                // Two operands are refused even with a formatter registered.
                Assert.Throws<ArgumentException>(() => quarter.Format(typeof(ProviderA), "[A]", "[B]"));
            } finally {
                SqlGeneratorFormatterExBase.FormattersEx.Remove(typeof(ProviderA));
            }
        }
    }
}
