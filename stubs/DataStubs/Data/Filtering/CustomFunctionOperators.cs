// Stand-in for the vendor criteria framework's custom-function interfaces (Data.Filtering), written
// from the members that 001's FunctionOperatorExFunction implements.
using System;
using System.Linq.Expressions;
namespace DevExpress.Data.Filtering {
    /// <summary>
    /// This stub has only DateTime and All; the library's enum also has other categories, such as
    /// Math and Text.
    /// </summary>
    public enum FunctionCategory { DateTime, All }
    public interface ICustomFunctionOperator {
        string Name { get; }
        Type ResultType(params Type[] operands);
        object Evaluate(params object[] operands);
    }
    public interface ICustomFunctionOperatorBrowsable : ICustomFunctionOperator {
        FunctionCategory Category { get; }
        string Description { get; }
        int MaxOperandCount { get; }
        int MinOperandCount { get; }
        bool IsValidOperandCount(int count);
        bool IsValidOperandType(int operandIndex, int operandCount, Type type);
    }
    public interface ICustomFunctionOperatorFormattable : ICustomFunctionOperator {
        string Format(Type providerType, params string[] operands);
    }
    public interface ICustomFunctionOperatorCompileable : ICustomFunctionOperator {
        Expression Create(params Expression[] operands);
    }
    public interface ICriteriaToExpressionConverter { }
    public interface ICustomFunctionOperatorConvertibleToExpression : ICustomFunctionOperator {
        Expression Convert(ICriteriaToExpressionConverter converter, params Expression[] operands);
    }
}
