// Stand-in for the vendor pivot grid's date helper, written from 001's call of GetWeekOfYear.
using System;
using System.Globalization;
namespace DevExpress.XtraPivotGrid.Utils.DateHelpers {
    public static class DateHelper {
        /// <summary>
        /// Week of the year by the current culture's calendar, week rule and first day of the week.
        /// </summary>
        public static int GetWeekOfYear(DateTime date) {
            CultureInfo culture = CultureInfo.CurrentCulture;
            return culture.Calendar.GetWeekOfYear(date, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
        }
    }
}
