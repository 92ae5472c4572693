namespace DevExpress.DashboardCommon {
    /// <summary>
    /// Time units from the coarsest to the finest, so a finer unit compares greater: Day &gt;= Month.
    /// </summary>
    public enum DateTimeInterval {
        Year,
        Quarter,
        Month,
        Week,
        Day,
        Hour,
        Minute,
        Second
    }
    /// <summary>
    /// The kinds of relative period a user can pick, each captioned per time unit.
    /// </summary>
    public enum DateTimePeriods {
        PreviousPeriod,
        ThisPeriod,
        NextPeriod,
        LastPeriods,
        NextPeriods,
        PeriodToDate
    }
    /// <summary>
    /// One end of a period. A relative limit is an offset in whole units of Interval from the start
    /// of the current unit; for example Year with -1 is the start of the previous year.
    /// </summary>
    public interface IDateTimePeriodLimit {
        bool Relative { get; }
        DateTimeInterval Interval { get; }
        int Offset { get; }
    }
    /// <summary>
    /// A period from Start (included) to End (excluded).
    /// </summary>
    public interface IDateTimePeriod {
        IDateTimePeriodLimit Start { get; }
        IDateTimePeriodLimit End { get; }
    }
    /// <summary>
    /// A limit that moves with the current date: it is always relative.
    /// </summary>
    public class FlowDateTimePeriodLimit : IDateTimePeriodLimit {
        public bool Relative { get { return true; } }
        public DateTimeInterval Interval { get; set; }
        public int Offset { get; set; }
    }
    public class DateTimePeriod : IDateTimePeriod {
        const string DefaultName = "Period";
        string name = DefaultName;
        public IDateTimePeriodLimit Start { get; set; }
        public IDateTimePeriodLimit End { get; set; }
        public string Name {
            get { return name; }
            set { name = value; }
        }
    }
}
