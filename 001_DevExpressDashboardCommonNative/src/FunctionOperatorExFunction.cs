/*
 * Implements extra criteria functions, one per FunctionOperatorTypeEx value held by each instance.
 * The functions truncate dates, read the quarter or week of year, and convert a value to DateTime,
 * bool or byte[]. Each entry point (ResultType, Evaluate, Format, Create) first checks the operand
 * count and types through the browsable members at the end, then switches on the stored operator
 * type. Evaluate computes the value directly from boxed operands. Create builds an expression tree
 * that calls the static EvaluateInt and EvaluateDateTime helpers through cached MethodInfo fields.
 * Format hands SQL generation to a formatter looked up by provider type.
 */
using System;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Data;
using DevExpress.Data.SqlGenerator;
using DevExpress.XtraPivotGrid.Utils.DateHelpers;
using DevExpress.PivotGrid.ServerMode;
using DevExpress.DashboardCommon.Localization;
namespace DevExpress.DashboardCommon.Native {
    /// <summary>
    /// Instances are immutable: the only state is the operator type fixed in the constructor, so
    /// one instance can be reused for every call with that operator.
    /// </summary>
    class FunctionOperatorExFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperatorFormattable, ICustomFunctionOperatorCompileable, ICustomFunctionOperatorConvertibleToExpression {
        /// <summary>
        /// Cached at type load so Create can embed calls to the private helpers in expression
        /// trees. The exact parameter-type array picks between the two overloads of each helper;
        /// this field gets the DateTime? overload of EvaluateInt.
        /// </summary>
        static MethodInfo EvaluateNullableIntMethod = typeof(FunctionOperatorExFunction).GetMethod("EvaluateInt", 
            BindingFlags.Static | BindingFlags.NonPublic,
            null,
            new Type[] { typeof(FunctionOperatorTypeEx), typeof(DateTime?) },
            null);
        /// <summary>
        /// Picks the DateTime? overload of EvaluateDateTime, used by Create when the operand
        /// expression is typed DateTime?.
        /// </summary>
        static MethodInfo EvaluateNullableDateTimeMethod = typeof(FunctionOperatorExFunction).GetMethod("EvaluateDateTime", 
            BindingFlags.Static | BindingFlags.NonPublic,
            null,
            new Type[] { typeof(FunctionOperatorTypeEx), typeof(DateTime?) },
            null);
        /// <summary>
        /// Picks the non-nullable DateTime overload of EvaluateInt, used by Create for operands
        /// typed DateTime, so the call returns int and not int?.
        /// </summary>
        static MethodInfo EvaluateIntMethod = typeof(FunctionOperatorExFunction).GetMethod("EvaluateInt",
            BindingFlags.Static | BindingFlags.NonPublic,
            null,
            new Type[] { typeof(FunctionOperatorTypeEx), typeof(DateTime) },
            null);
        /// <summary>
        /// Picks the non-nullable DateTime overload of EvaluateDateTime for operands typed
        /// DateTime.
        /// </summary>
        static MethodInfo EvaluateDateTimeMethod = typeof(FunctionOperatorExFunction).GetMethod("EvaluateDateTime",
            BindingFlags.Static | BindingFlags.NonPublic,
            null,
            new Type[] { typeof(FunctionOperatorTypeEx), typeof(DateTime) },
            null);
        readonly FunctionOperatorTypeEx operatorTypeEx;

        /// <summary>
        /// The first test catches closed types such as int?; the second also accepts the open
        /// definition typeof(Nullable&lt;&gt;), for which GetUnderlyingType gives null.
        /// </summary>
        static bool IsNullable(Type type) {
            return Nullable.GetUnderlyingType(type) != null || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
        /// <summary>
        /// Null-propagating wrapper: a missing date yields null instead of reaching the switch, and
        /// a present one is forwarded to the non-nullable overload.
        /// </summary>
        static int? EvaluateInt(FunctionOperatorTypeEx operatorType, DateTime? operand) {
            if(!operand.HasValue)
                return null;
            return EvaluateInt(operatorType, operand.Value);
        }
        /// <summary>
        /// Computes integer date parts. Any operator type other than the two integer ones throws,
        /// so callers must pass one of them.
        /// </summary>
        static int EvaluateInt(FunctionOperatorTypeEx operatorType, DateTime operand) {
            switch(operatorType) {
                case FunctionOperatorTypeEx.GetQuarter:
                    // Months 1..12 map to quarters 1..4 by integer division; for example, August
                    // gives (8 - 1) / 3 + 1 = 2 + 1 = 3.
                    return (operand.Month - 1) / 3 + 1;
                case FunctionOperatorTypeEx.GetWeekOfYear:
                    return DateHelper.GetWeekOfYear(operand);
                default:
                    throw new ArgumentException(string.Format("{0} does not return an Integer.", operatorType.ToString()));
            }
        }
        /// <summary>
        /// Same null propagation as the int wrapper: null in, null out, otherwise the non-nullable
        /// overload decides.
        /// </summary>
        static DateTime? EvaluateDateTime(FunctionOperatorTypeEx operatorType, DateTime? operand) {
            if(!operand.HasValue)
                return null;
            return EvaluateDateTime(operatorType, operand.Value);
        }
        /// <summary>
        /// Truncates a date to the unit the operator names by rebuilding it from the kept
        /// components. The rebuilt value carries the default DateTimeKind, and sub-second parts are
        /// always dropped.
        /// </summary>
        static DateTime EvaluateDateTime(FunctionOperatorTypeEx operatorType, DateTime operand) {
            switch(operatorType) {
                case FunctionOperatorTypeEx.GetDateHour:
                    return new DateTime(operand.Year, operand.Month, operand.Day, operand.Hour, 0, 0);
                case FunctionOperatorTypeEx.GetDateHourMinute:
                    return new DateTime(operand.Year, operand.Month, operand.Day, operand.Hour, operand.Minute, 0);
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                    return new DateTime(operand.Year, operand.Month, operand.Day, operand.Hour, operand.Minute, operand.Second);
                case FunctionOperatorTypeEx.GetDateMonthYear:
                    // Keeps year and month and sets the day to 1, so 2023-08-17 14:05 becomes
                    // 2023-08-01 00:00.
                    return new DateTime(operand.Year, operand.Month, 1);
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                    // Rounds the month down to the first month of its quarter: for August, (8 - 1)
                    // / 3 * 3 + 1 = 2 * 3 + 1 = 7, giving July 1.
                    return new DateTime(operand.Year, (operand.Month - 1) / 3 * 3 + 1, 1);
                case FunctionOperatorTypeEx.ToDateTime:
                    // For a DateTime operand the conversion is the identity.
                    return operand;
                default:
                    throw new ArgumentException(string.Format("{0} does not return DateTime.", operatorType.ToString()));
            }
        }
        internal FunctionOperatorExFunction(FunctionOperatorTypeEx operatorTypeEx) { this.operatorTypeEx = operatorTypeEx; }
        internal FunctionOperatorTypeEx OperatorType { get { return operatorTypeEx; } }

        /// <summary>
        /// The function name shown to criteria users is resolved from the operator type by
        /// FunctionOperatorEx.
        /// </summary>
        string ICustomFunctionOperator.Name { get { return FunctionOperatorEx.GetFunctionName(OperatorType); } }
        /// <summary>
        /// Reports the static result type for given operand types. Nullable or object inputs
        /// produce nullable results so a null operand can flow through. The count check runs first,
        /// which is what makes reading operands[0] below safe.
        /// </summary>
        Type ICustomFunctionOperator.ResultType(params Type[] operands) {
            if(!((ICustomFunctionOperatorBrowsable)this).IsValidOperandCount(operands.Length))
                throw new ArgumentException("Invalid operands count");
            for(int i = 0; i < operands.Length; i++) {
                if(!((ICustomFunctionOperatorBrowsable)this).IsValidOperandType(i, operands.Length, operands[i]))
                    throw new ArgumentException(string.Format("Invalid operand type {0} of {1}th operand.", operands[i], i + 1));
            }
            Type firstArgType = operands[0];
            switch(OperatorType) {
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                case FunctionOperatorTypeEx.GetDateMonthYear:
                case FunctionOperatorTypeEx.GetDateHour:
                case FunctionOperatorTypeEx.GetDateHourMinute:
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                    // An object-typed operand carries no type information, so the result is
                    // widened to DateTime? to allow null.
                    if(firstArgType == typeof(object))
                        return typeof(DateTime?);
                    if(firstArgType == typeof(DateTime?) || firstArgType == typeof(DateTime))
                        return firstArgType;
                    throw new ArgumentException(string.Format("Invalid operand type {0}.", firstArgType));
                case FunctionOperatorTypeEx.ToDateTime:
                    // Strings parse to a date at run time and may be null, so the result is
                    // reported as nullable.
                    if(firstArgType == typeof(object) || firstArgType == typeof(string))
                        return typeof(DateTime?);
                    if(firstArgType == typeof(DateTime?) || firstArgType == typeof(DateTime))
                        return firstArgType;
                    throw new ArgumentException(string.Format("Invalid operand type {0}.", firstArgType));
                case FunctionOperatorTypeEx.GetQuarter:
                case FunctionOperatorTypeEx.GetWeekOfYear:
                    if(firstArgType == typeof(object))
                        return typeof(int?);
                    // Only the DateTime? input yields int?; validation leaves DateTime as the
                    // other possible type, which maps to plain int.
                    return (firstArgType == typeof(DateTime?)) ? typeof(int?) : typeof(int);
                case FunctionOperatorTypeEx.ToBoolean:
                    if(firstArgType == typeof(object))
                        return typeof(bool?);
                    // A nullable convertible type such as int? reports bool?, while a plain int
                    // reports bool, matching what Create builds.
                    return IsNullable(firstArgType) ? typeof(bool?) : typeof(bool);
                case FunctionOperatorTypeEx.ToByteArray:
                    return typeof(byte[]);
            }
            return typeof(object);
        }
        /// <summary>
        /// Evaluates on boxed values. Type checks use each operand's runtime type and skip nulls,
        /// so a null first operand passes validation and then returns null before the switch.
        /// </summary>
        object ICustomFunctionOperator.Evaluate(params object[] operands) {
            if(!((ICustomFunctionOperatorBrowsable)this).IsValidOperandCount(operands.Length))
                throw new ArgumentException("Invalid operands count");
            for(int i = 0; i < operands.Length; i++) {
                if(operands[i] != null && !((ICustomFunctionOperatorBrowsable)this).IsValidOperandType(i, operands.Length, operands[i].GetType()))
                    throw new ArgumentException(string.Format("Invalid operand type {0} of {1}th operand.", operands[i].GetType(), i + 1));
            }
            object firstArg = operands[0];
            if(firstArg == null)
                return null;
            switch(OperatorType) {
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                case FunctionOperatorTypeEx.GetDateMonthYear:
                case FunctionOperatorTypeEx.GetDateHour:
                case FunctionOperatorTypeEx.GetDateHourMinute:
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                case FunctionOperatorTypeEx.ToDateTime:
                    // A boxed DateTime? is either null, handled above, or a boxed DateTime, so
                    // this single test covers both declared types. The cast calls the nullable
                    // overload, which forwards to the truncation.
                    if(firstArg is DateTime)
                        return EvaluateDateTime(OperatorType, (DateTime?)firstArg);
                    // IsValidOperandType lets strings through only for ToDateTime, so in practice
                    // this branch is reached only by that operator; the text is parsed with the
                    // current culture.
                    if(firstArg is string)
                        return Convert.ToDateTime(firstArg);
                    throw new ArgumentException(string.Format("Invalid operand type {0} of 1st operand.", firstArg.GetType()));
                case FunctionOperatorTypeEx.ToBoolean:
                    // A bool passes through unchanged; any other validated type goes through
                    // Convert.ToBoolean, which for numbers gives true when the value is nonzero.
                    if(firstArg is bool)
                        return firstArg;
                    return Convert.ToBoolean(firstArg);
                case FunctionOperatorTypeEx.GetQuarter:
                case FunctionOperatorTypeEx.GetWeekOfYear:
                    if(firstArg is DateTime)
                        return EvaluateInt(OperatorType, (DateTime?)firstArg);
                    throw new ArgumentException(string.Format("Invalid operand type {0} of 1st operand.", firstArg.GetType()));
                case FunctionOperatorTypeEx.ToByteArray:
                    // The value is returned as is; only an actual byte array is accepted.
                    if(firstArg is byte[])
                        return firstArg;
                    throw new ArgumentException(string.Format("Invalid operand type {0} of 1st operand.", firstArg.GetType()));
                default:
                    throw new ArgumentException("OperatorType does not have a valid value.");
            }
        }
        /// <summary>
        /// Produces provider-specific SQL text. No SQL is produced here: the text comes from the
        /// formatter registered for providerType, and an unregistered provider raises
        /// NotSupportedException naming both the function and the provider.
        /// </summary>
        string ICustomFunctionOperatorFormattable.Format(Type providerType, params string[] operands) {
            if(!((ICustomFunctionOperatorBrowsable)this).IsValidOperandCount(operands.Length))
                throw new ArgumentException("Invalid operands count.");
            ISqlGeneratorFormatterEx formatter = null;
            if(SqlGeneratorFormatterExBase.FormattersEx.TryGetValue(providerType, out formatter))
                return formatter.FormatFunctionEx(OperatorType, operands);
            throw new NotSupportedException(string.Format("Formatting of the {0}() function for the {1} provider is not supported.", operatorTypeEx.ToString(), providerType.ToString()));
        }
        /// <summary>
        /// Returns null for every input; the expression-tree form of these functions is built by
        /// Create below.
        /// </summary>
        Expression ICustomFunctionOperatorConvertibleToExpression.Convert(ICriteriaToExpressionConverter converter, params Expression[] operands) {
            return null;
        }
        /// <summary>
        /// Builds an expression tree equivalent to Evaluate, based on the static types of the
        /// operand expressions. Each branch must return an expression whose type matches ResultType
        /// for the same operand type.
        /// </summary>
        Expression ICustomFunctionOperatorCompileable.Create(params Expression[] operands) {
            if(!((ICustomFunctionOperatorBrowsable)this).IsValidOperandCount(operands.Length))
                throw new ArgumentException("Invalid operands count.");
            for(int i = 0; i < operands.Length; i++) {
                if(!((ICustomFunctionOperatorBrowsable)this).IsValidOperandType(i, operands.Length, operands[i].Type))
                    throw new ArgumentException(string.Format("Invalid operand type {0} of {1}th operand.", operands[i].Type, i + 1));
            }
            Expression firstArg = operands[0];
            // An object-typed operand is accepted only as a literal null constant, which lets the
            // branches below replace it with a typed null constant without emitting any run-time
            // conversion.
            if(firstArg.Type == typeof(object)) {
                ConstantExpression producedExpr = firstArg as ConstantExpression;
                if(producedExpr == null || producedExpr.Value != null)
                    throw new NotSupportedException("Object type is only supported for NULL constants.");
            }
            switch(operatorTypeEx) {
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                case FunctionOperatorTypeEx.GetDateMonthYear:
                case FunctionOperatorTypeEx.GetDateHour:
                case FunctionOperatorTypeEx.GetDateHourMinute:
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                    if(firstArg.Type == typeof(object))
                        return Expression.Constant(null, typeof(DateTime?));
                    // The condition tests for null before the call, so the call branch never
                    // receives null. Both branches are typed DateTime?, as Expression.Condition
                    // requires.
                    if(firstArg.Type == typeof(DateTime?))
                        return Expression.Condition(Expression.Equal(firstArg, Expression.Constant(null)), Expression.Constant(default(DateTime?), typeof(DateTime?)),
                            Expression.Call(EvaluateNullableDateTimeMethod, Expression.Constant(operatorTypeEx), operands[0]));
                    // A non-nullable operand needs no null guard and calls the non-nullable
                    // helper, so the tree's type is DateTime.
                    if(firstArg.Type == typeof(DateTime))
                        return Expression.Call(EvaluateDateTimeMethod, Expression.Constant(operatorTypeEx), operands[0]);
                    throw new ArgumentException(string.Format("Invalid operand type {0} of the 1st operand.", firstArg.Type));
                case FunctionOperatorTypeEx.GetQuarter:
                case FunctionOperatorTypeEx.GetWeekOfYear:
                    if(firstArg.Type == typeof(object))
                        return Expression.Constant(null, typeof(int?));
                    // Mirrors the DateTime? case above but yields int?, with a typed null constant
                    // when the operand is null.
                    if(firstArg.Type == typeof(DateTime?))
                        return Expression.Condition(Expression.Equal(firstArg, Expression.Constant(null)), Expression.Constant(default(int?), typeof(int?)),
                            Expression.Call(EvaluateNullableIntMethod, Expression.Constant(operatorTypeEx), operands[0]));
                    if(firstArg.Type == typeof(DateTime))
                        return Expression.Call(EvaluateIntMethod, Expression.Constant(operatorTypeEx), operands[0]);
                    throw new ArgumentException(string.Format("Invalid operand type {0} of the 1st  operand.", firstArg.Type));
                case FunctionOperatorTypeEx.ToDateTime:
                    // DateTime and DateTime? operands already have the target type, so the operand
                    // expression itself is returned.
                    if(firstArg.Type == typeof(DateTime) || firstArg.Type == typeof(DateTime?))
                        return firstArg;
                    if(firstArg.Type == typeof(object))
                        return Expression.Constant(null, typeof(DateTime?));
                    // A null string becomes a DateTime? null. Otherwise Convert.ToDateTime(string)
                    // parses the text, and its DateTime result is wrapped with the DateTime?
                    // constructor so that both conditional branches share the type DateTime?.
                    if(firstArg.Type == typeof(string)) {
                        BinaryExpression conditionExpression = Expression.Equal(firstArg, Expression.Constant(null));
                        ConstantExpression ifTrue = Expression.Constant(default(DateTime?), typeof(DateTime?));
                        ConstructorInfo ctorInfo = typeof(DateTime?).GetConstructor(new Type[] { typeof(DateTime) });
                        Expression ifFalse = Expression.New(ctorInfo, new Expression[] { Expression.Call(typeof(Convert).GetMethod("ToDateTime", new Type[] { typeof(string) }), firstArg) });
                        return Expression.Condition(conditionExpression, ifTrue, ifFalse);
                    }
                    throw new System.NotSupportedException();
                case FunctionOperatorTypeEx.ToBoolean:
                    // Boolean operands, nullable or not, are returned as they are.
                    if(firstArg.Type == typeof(bool) || firstArg.Type == typeof(bool?))
                        return firstArg;
                    if(firstArg.Type == typeof(object))
                        return Expression.Constant(null, typeof(bool?));
                    // For a nullable source such as int?, null maps to a bool? null. Otherwise
                    // .Value is passed to the Convert.ToBoolean overload for the underlying type,
                    // and the result is wrapped in bool? so both branches match.
                    if(IsNullable(firstArg.Type)) {
                        BinaryExpression conditionExpression = Expression.Equal(firstArg, Expression.Constant(null));
                        ConstantExpression ifTrue = Expression.Constant(default(bool?), typeof(bool?));
                        ConstructorInfo ctorInfo = typeof(bool?).GetConstructor(new Type[] { typeof(bool) });
                        Expression ifFalse = Expression.New(ctorInfo, new Expression[] {
                            Expression.Call(typeof(Convert).GetMethod("ToBoolean", new Type[] {Nullable.GetUnderlyingType(firstArg.Type)}),
                                Expression.Property(firstArg, "Value")) });
                        return Expression.Condition(conditionExpression, ifTrue, ifFalse);
                    }
                    else {
                        // A non-nullable input yields a bool result, as ResultType reports.
                        return Expression.Call(typeof(Convert).GetMethod("ToBoolean", new Type[] {firstArg.Type}), firstArg);
                    }
                case FunctionOperatorTypeEx.ToByteArray:
                    // A null constant becomes a typed byte[] null; any other operand, which
                    // validation limits to byte[], is returned as it is.
                    if(firstArg.Type == typeof(object))
                        return Expression.Constant(null, typeof(byte[]));
                    return firstArg;
                default:
                    throw new ArgumentException("OperatorType does not have a valid value.");
                }
            }
        #region ICustomFunctionOperatorBrowsable
        /// <summary>
        /// Groups the date-part and ToDateTime functions under the DateTime category; ToBoolean,
        /// ToByteArray and any other value fall under All.
        /// </summary>
        FunctionCategory ICustomFunctionOperatorBrowsable.Category {
            get {
                switch(operatorTypeEx) {
                    case FunctionOperatorTypeEx.GetDateQuarterYear:
                    case FunctionOperatorTypeEx.GetDateMonthYear:
                    case FunctionOperatorTypeEx.GetDateHour:
                    case FunctionOperatorTypeEx.GetDateHourMinute:
                    case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                    case FunctionOperatorTypeEx.GetQuarter:
                    case FunctionOperatorTypeEx.GetWeekOfYear:
                    case FunctionOperatorTypeEx.ToDateTime:
                        return FunctionCategory.DateTime;
                    case FunctionOperatorTypeEx.ToBoolean:
                    case FunctionOperatorTypeEx.ToByteArray:
                        return FunctionCategory.All;
                    default:
                        return FunctionCategory.All;
                }
            }
        }
        /// <summary>
        /// Description text for the function list is read from DashboardLocalizer resources;
        /// ToByteArray and unlisted values have an empty description.
        /// </summary>
        string ICustomFunctionOperatorBrowsable.Description { 
            get {
                switch(operatorTypeEx) {
                    case FunctionOperatorTypeEx.GetDateHour:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateHour);
                    case FunctionOperatorTypeEx.GetDateHourMinute:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateHourMinute);
                    case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateHourMinuteSecond);
                    case FunctionOperatorTypeEx.GetDateMonthYear:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateMonthYear);
                    case FunctionOperatorTypeEx.GetDateQuarterYear:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateQuarterYear);
                    case FunctionOperatorTypeEx.GetQuarter:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetQuarter);
                    case FunctionOperatorTypeEx.GetWeekOfYear:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionGetWeekOfYear);
                    case FunctionOperatorTypeEx.ToDateTime:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionToDateTime);
                    case FunctionOperatorTypeEx.ToBoolean:
                        return DashboardLocalizer.GetString(DashboardStringId.FunctionOperatorExFunctionDescriptionToBoolean);
                    case FunctionOperatorTypeEx.ToByteArray:
                        return string.Empty;
                    default:
                        return string.Empty;
                }
            } 
        }
        /// <summary>
        /// Every operator type takes at most one operand.
        /// </summary>
        int ICustomFunctionOperatorBrowsable.MaxOperandCount { get {
            switch(operatorTypeEx) {
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                case FunctionOperatorTypeEx.GetDateMonthYear:
                case FunctionOperatorTypeEx.GetDateHour:
                case FunctionOperatorTypeEx.GetDateHourMinute:
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                case FunctionOperatorTypeEx.GetQuarter:
                case FunctionOperatorTypeEx.GetWeekOfYear:
                case FunctionOperatorTypeEx.ToDateTime:
                case FunctionOperatorTypeEx.ToBoolean:
                case FunctionOperatorTypeEx.ToByteArray:
                    return 1;
                default:
                    return 1;
            }
        } }
        /// <summary>
        /// Each listed operator needs exactly one operand, given that the maximum is also one.
        /// </summary>
        int ICustomFunctionOperatorBrowsable.MinOperandCount { get { 
            switch(operatorTypeEx) {
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                case FunctionOperatorTypeEx.GetDateMonthYear:
                case FunctionOperatorTypeEx.GetDateHour:
                case FunctionOperatorTypeEx.GetDateHourMinute:
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                case FunctionOperatorTypeEx.GetQuarter:
                case FunctionOperatorTypeEx.GetWeekOfYear:
                case FunctionOperatorTypeEx.ToDateTime:
                case FunctionOperatorTypeEx.ToBoolean:
                    return 1;
                case FunctionOperatorTypeEx.ToByteArray:
                    return 1;
                default:
                    return 2;
            }
        } }
        /// <summary>
        /// ToByteArray checks for exactly one operand directly; every other type checks the count
        /// against the min and max above. Every entry point calls this before reading operands[0].
        /// </summary>
        bool ICustomFunctionOperatorBrowsable.IsValidOperandCount(int count) {
            if(operatorTypeEx == FunctionOperatorTypeEx.ToByteArray)
                return count == 1;
            return (count >= ((ICustomFunctionOperatorBrowsable)this).MinOperandCount) && (count <= ((ICustomFunctionOperatorBrowsable)this).MaxOperandCount);
        }
        /// <summary>
        /// Rules for which operand types each function accepts. ResultType, Evaluate and Create all
        /// use these rules, so changing them changes every path at once.
        /// </summary>
        bool ICustomFunctionOperatorBrowsable.IsValidOperandType(int operandIndex, int operandCount, Type type) {
            // object is accepted for every operator because it means "type unknown" (ResultType)
            // or a null constant (Create).
            if(type == typeof(object))
                return true;
            switch(operatorTypeEx) {
                case FunctionOperatorTypeEx.GetDateQuarterYear:
                case FunctionOperatorTypeEx.GetDateMonthYear:
                case FunctionOperatorTypeEx.GetDateHour:
                case FunctionOperatorTypeEx.GetDateHourMinute:
                case FunctionOperatorTypeEx.GetDateHourMinuteSecond:
                case FunctionOperatorTypeEx.GetQuarter:
                case FunctionOperatorTypeEx.GetWeekOfYear:
                    return type == typeof(DateTime) || type == typeof(DateTime?);
                case FunctionOperatorTypeEx.ToDateTime:
                    return type == typeof(string) || type == typeof(DateTime) || type == typeof(DateTime?);
                case FunctionOperatorTypeEx.ToBoolean:
                    // Date types (as decided by DataBindingHelper.IsDateTime) and char are refused
                    // even though they implement IConvertible, since Convert.ToBoolean throws
                    // InvalidCastException for them.
                    if(DataBindingHelper.IsDateTime(type))
                        return false;
                    if(type == typeof(char) || type == typeof(char?))
                        return false;
                    // Any other type is accepted when it, or its underlying type if nullable,
                    // implements IConvertible; for example, int? qualifies through int, and string
                    // qualifies directly.
                    return typeof(System.IConvertible).IsAssignableFrom(Nullable.GetUnderlyingType(type) ?? type);
                case FunctionOperatorTypeEx.ToByteArray:
                    return type == typeof(byte[]);
                default:
                    return false;
            }
        }
        #endregion
    }
}
