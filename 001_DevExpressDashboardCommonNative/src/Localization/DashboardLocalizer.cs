/*
 * Maps each DashboardStringId to a fixed English description of one custom criteria function, and
 * GetString returns the text for an id. The nine ids follow the FunctionOperatorTypeEx members
 * from GetDateHour to ToBoolean, in the same order.
 */
using System.Collections.Generic;
namespace DevExpress.DashboardCommon.Localization {
    /// <summary>
    /// The ids take the values 0 to 8 in declaration order. The dictionary is keyed by the enum
    /// value, so reordering the members does not change which text each id gets.
    /// </summary>
    public enum DashboardStringId {
        FunctionOperatorExFunctionDescriptionGetDateHour,
        FunctionOperatorExFunctionDescriptionGetDateHourMinute,
        FunctionOperatorExFunctionDescriptionGetDateHourMinuteSecond,
        FunctionOperatorExFunctionDescriptionGetDateMonthYear,
        FunctionOperatorExFunctionDescriptionGetDateQuarterYear,
        FunctionOperatorExFunctionDescriptionGetQuarter,
        FunctionOperatorExFunctionDescriptionGetWeekOfYear,
        FunctionOperatorExFunctionDescriptionToDateTime,
        FunctionOperatorExFunctionDescriptionToBoolean
    }
    /// <summary>
    /// English texts of the common dashboard strings.
    /// </summary>
    public static class DashboardLocalizer {
        /// <summary>
        /// Filled once by the static initializer when the class is first used. Nothing in the file
        /// adds to it or removes from it later.
        /// </summary>
        static readonly Dictionary<DashboardStringId, string> strings = new Dictionary<DashboardStringId, string> {
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateHour, "Returns the date and hour of the given date-time value, with minutes and seconds set to zero." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateHourMinute, "Returns the date, hour and minute of the given date-time value, with seconds set to zero." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateHourMinuteSecond, "Returns the date, hour, minute and second of the given date-time value, without fractions of a second." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateMonthYear, "Returns the first day of the month of the given date." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetDateQuarterYear, "Returns the first day of the quarter of the given date." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetQuarter, "Returns the quarter (1 to 4) of the given date." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionGetWeekOfYear, "Returns the week of the year of the given date, by the current culture's calendar rule." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionToDateTime, "Converts the given value to a date-time value." },
            { DashboardStringId.FunctionOperatorExFunctionDescriptionToBoolean, "Converts the given value to a Boolean value." }
        };
        public static string GetString(DashboardStringId id) {
            // The indexer throws KeyNotFoundException for an id with no entry and never returns
            // null. For example, (DashboardStringId)9, a value cast from an integer above 8,
            // throws.
            return strings[id];
        }
    }
}
