using System;
using DevExpress.DashboardCommon;
namespace DevExpress.DashboardWin.Native {
    /// <summary>
    /// A control on which the user picks a date-time period.
    /// </summary>
    public interface IDateTimePeriodControl {
        DateTimePeriod Period { get; }
        DateTimeInterval? Interval { get; }
        event EventHandler PeriodChanged;
        void Initialize(IDateTimePeriod period, string displayName);
    }
}
