using System;
using DevExpress.Data.Filtering;
namespace DevExpress.DashboardCommon.Native {
    /// <summary>
    /// The ten custom criteria functions that FunctionOperatorExFunction evaluates, compiles and
    /// formats.
    /// </summary>
    public enum FunctionOperatorTypeEx {
        GetDateHour,
        GetDateHourMinute,
        GetDateHourMinuteSecond,
        GetDateMonthYear,
        GetDateQuarterYear,
        GetQuarter,
        GetWeekOfYear,
        ToDateTime,
        ToBoolean,
        ToByteArray
    }
    public static class FunctionOperatorEx {
        /// <summary>
        /// The name a criteria string uses for the function is the operator's own name, for
        /// example GetDateHour.
        /// </summary>
        public static string GetFunctionName(FunctionOperatorTypeEx operatorType) {
            return operatorType.ToString();
        }
        /// <summary>
        /// Registers one function of each operator type with the criteria framework, which then
        /// finds it by the name a criteria string uses. A program calls this once at start.
        /// </summary>
        public static void Register() {
            foreach(FunctionOperatorTypeEx operatorType in Enum.GetValues(typeof(FunctionOperatorTypeEx)))
                CriteriaOperator.RegisterCustomFunction(new FunctionOperatorExFunction(operatorType));
        }
    }
}
