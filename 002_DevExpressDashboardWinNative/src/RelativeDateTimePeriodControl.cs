/*
 * Lets the user pick a relative date period as one of six radio-style choices (previous, this,
 * next one, last N, next N, to-date), all counted in units of actualInterval. The current choice,
 * the two spin counts and the include-current flag are turned into a DateTimePeriod whose start
 * and end limits carry interval offsets. Each recalculation assigns Period, which raises
 * PeriodChanged. The two-argument constructor sets captions, collects the radio editors, wires
 * handlers and computes a first period. Initialize maps an existing period back onto the editors
 * and then recomputes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardWin.Localization;
using DevExpress.Data;
using DevExpress.DataAccess.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
namespace DevExpress.DashboardWin.Native {
    [DXToolboxItem(false)]
    public partial class RelativeDateTimePeriodControl : DashboardUserControl, IDateTimePeriodControl {
        /// <summary>
        /// Unit for every offset this control produces, and the value Interval reports. Both
        /// interval fields are set only by the two-argument constructor, so the parameterless one
        /// leaves them at their defaults.
        /// </summary>
        readonly DateTimeInterval actualInterval;
        readonly DateTimeInterval minInterval;
        /// <summary>
        /// Blocks re-entry into UpdateCheckedState, since setting Checked on the other editors
        /// raises their CheckedChanged events, which call back into it.
        /// </summary>
        readonly Locker locker = new Locker();
        /// <summary>
        /// The six radio editors. The list is filled once by the two-argument constructor and
        /// drives mutual exclusion and event wiring. It stays empty with the parameterless
        /// constructor.
        /// </summary>
        readonly List<CheckEdit> checkEdits = new List<CheckEdit>();

        /// <summary>
        /// Display name copied onto each created period, but only when it is not null or empty.
        /// </summary>
        string name;
        DateTimePeriod period;
        public DateTimePeriod Period {
            get { return period; }
            // Raises PeriodChanged on every assignment, even when the new period equals the old
            // one.
            private set {
                period = value;
                if(PeriodChanged != null)
                    PeriodChanged(this, EventArgs.Empty);
            }
        }
        public DateTimeInterval? Interval {
            get { return actualInterval; }
        }

        public event EventHandler PeriodChanged;

        public RelativeDateTimePeriodControl() {
            InitializeComponent();
        }
        /// <summary>
        /// SubscribeEvents must follow FillCheckEditsList because it iterates that list. With
        /// nothing checked yet, the final UpdatePeriod falls through to CalcPeriod's last case.
        /// </summary>
        public RelativeDateTimePeriodControl(DateTimeInterval minInterval, DateTimeInterval actualInterval)
            : this() {
            this.actualInterval = actualInterval;
            this.minInterval = minInterval;
            InitializeText();
            FillCheckEditsList();
            SubscribeEvents();
            UpdatePeriod();
        }

        /// <summary>
        /// Inverse of CalcPeriod: reads the start and end offsets and picks the editor whose output
        /// would reproduce them.
        /// </summary>
        public void Initialize(IDateTimePeriod period, string displayName) {
            if(period == null)
                throw new ArgumentNullException("Period cannot be null.");
            name = displayName;
            // Handlers are detached so that setting editors does not fire them. UpdateCheckedState
            // is still called directly to enforce single selection and the enabled states.
            UnsubscribeEvents();
            try {
                IDateTimePeriodLimit start = period.Start;
                IDateTimePeriodLimit end = period.End;
                // A missing or non-relative limit on either side falls back to the "this" choice.
                bool startNotRelative = start == null || start != null && !start.Relative;
                bool endNotRelative = end == null || end != null && !end.Relative;
                if(startNotRelative || endNotRelative) {
                    ceThis.Checked = true;
                    UpdateCheckedState(ceThis);
                } else {
                    // Start and end intervals that differ can only come from the to-date case,
                    // which is CalcPeriod's fallback.
                    if(period.Start.Interval != period.End.Interval) {
                        ceToDate.Checked = true;
                        UpdateCheckedState(ceToDate);
                    } else if(period.Start.Offset == -1 && period.End.Offset == 0) {
                        cePrevious.Checked = true;
                        UpdateCheckedState(cePrevious);
                    } else if(period.Start.Offset == 0 && period.End.Offset == 1) {
                        ceThis.Checked = true;
                        UpdateCheckedState(ceThis);
                    } else if(period.Start.Offset == 1 && period.End.Offset == 2) {
                        ceOneNext.Checked = true;
                        UpdateCheckedState(ceOneNext);
                    } else if(period.Start.Offset < 0) {
                        ceLast.Checked = true;
                        UpdateCheckedState(ceLast);
                        ceIncludeCurrent.Checked = period.End.Offset == 1;
                        seLast.Value = Math.Abs(period.End.Offset - period.Start.Offset);
                    } else if(period.Start.Offset >= 0) {
                        ceNext.Checked = true;
                        UpdateCheckedState(ceNext);
                        ceIncludeCurrent.Checked = period.Start.Offset == 0;
                        seNext.Value = period.End.Offset - period.Start.Offset;
                    }
                }
            } finally {
                // Runs even if reading the period throws, so handlers are always reattached and
                // Period reflects the editors.
                SubscribeEvents();
                UpdatePeriod();
            }
        }
        void FillCheckEditsList() {
            checkEdits.Add(cePrevious);
            checkEdits.Add(ceThis);
            checkEdits.Add(ceOneNext);
            checkEdits.Add(ceLast);
            checkEdits.Add(ceNext);
            checkEdits.Add(ceToDate);
        }
        /// <summary>
        /// Day uses its own three captions; other intervals format generic captions with the
        /// localized period name. To-date is captioned only when minInterval is at least Day and
        /// actualInterval is Year, Month or Week; otherwise its layout item is hidden.
        /// </summary>
        void InitializeText() {
            Dictionary<DateTimePeriods, DashboardWinStringId> localization =
                RelativeDateTimePeriodsLocalizer.GetLocalization(actualInterval);
            if(actualInterval == DateTimeInterval.Day) {
                cePrevious.Text = DashboardWinLocalizer.GetString(DashboardWinStringId.YesterdayCheckEditCaption);
                ceThis.Text = DashboardWinLocalizer.GetString(DashboardWinStringId.TodayCheckEditCaption);
                ceOneNext.Text = DashboardWinLocalizer.GetString(DashboardWinStringId.TomorrowCheckEditCaption);
            } else {
                cePrevious.Text = GetCaption(DashboardWinStringId.PreviousDateTimePeriodCheckEditCaption,
                    localization[DateTimePeriods.PreviousPeriod]);
                ceThis.Text = GetCaption(DashboardWinStringId.ThisDateTimePeriodCheckEditCaption,
                    localization[DateTimePeriods.ThisPeriod]);
                ceOneNext.Text = GetCaption(DashboardWinStringId.NextDateTimePeriodCheckEditCaption,
                    localization[DateTimePeriods.NextPeriod]);
            }
            ceLast.Text = GetCaption(DashboardWinStringId.LastNDateTimePeriodsCheckEditCaption,
                localization[DateTimePeriods.LastPeriods]);
            ceNext.Text = GetCaption(DashboardWinStringId.NextNDateTimePeriodsCheckEditCaption,
                localization[DateTimePeriods.NextPeriods]);
            if(minInterval >= DateTimeInterval.Day &&
                (actualInterval == DateTimeInterval.Year || actualInterval == DateTimeInterval.Month || actualInterval == DateTimeInterval.Week)
                ) {
                ceToDate.Text = GetCaption(DashboardWinStringId.ToDateTimePeriodCheckEditCaption,
                    localization[DateTimePeriods.PeriodToDate]);
            } else {
                lciToDate.Visibility = LayoutVisibility.Never;
            }
        }
        /// <summary>
        /// The first localized string is a format whose placeholder receives the localized period
        /// name.
        /// </summary>
        string GetCaption(DashboardWinStringId id, DashboardWinStringId periodId) {
            return string.Format(DashboardWinLocalizer.GetString(id), DashboardWinLocalizer.GetString(periodId));
        }
        void SubscribeEvents() {
            foreach(CheckEdit checkEdit in checkEdits)
                checkEdit.CheckedChanged += new EventHandler(OnCheckedChanged);
            seLast.ValueChanged += new EventHandler(OnChanged);
            seNext.ValueChanged += new EventHandler(OnChanged);
            ceIncludeCurrent.CheckedChanged += new EventHandler(OnChanged);
        }
        /// <summary>
        /// The null guards let this run after Dispose has nulled those fields.
        /// </summary>
        void UnsubscribeEvents() {
            foreach(CheckEdit checkEdit in checkEdits)
                checkEdit.CheckedChanged -= new EventHandler(OnCheckedChanged);
            if(seLast != null)
                seLast.ValueChanged -= new EventHandler(OnChanged);
            if(seNext != null)
                seNext.ValueChanged -= new EventHandler(OnChanged);
            if(ceIncludeCurrent != null)
                ceIncludeCurrent.CheckedChanged -= new EventHandler(OnChanged);
        }
        void OnChanged(object sender, EventArgs e) {
            UpdatePeriod();
        }
        void OnCheckedChanged(object sender, EventArgs e) {
            UpdateCheckedState(sender);
        }
        /// <summary>
        /// Whichever editor raised the change becomes the only checked one, because it is the only
        /// one whose Checked is set true. The locker turns the nested CheckedChanged calls from the
        /// others into no-ops.
        /// </summary>
        void UpdateCheckedState(object checkedItem) {
            if(locker.IsLocked)
                return;
            locker.Lock();
            foreach(CheckEdit checkEdit in checkEdits) {
                checkEdit.Checked = checkEdit == checkedItem;
            }
            locker.Unlock();
            // Include-current applies only to the two counted choices, and each spin edit is
            // enabled only with its own choice.
            ceIncludeCurrent.Enabled = ceLast.Checked || ceNext.Checked;
            seLast.Enabled = ceLast.Checked;
            seNext.Enabled = ceNext.Checked;
            UpdatePeriod();
        }
        void UpdatePeriod() {
            Period = CalcPeriod();
        }
        /// <summary>
        /// Tested in priority order. Example: Last with seLast 3 and include-current gives offsets
        /// -2 to 1; Next with seNext 3 without it gives 1 to 4. When to-date or nothing is checked,
        /// the start is actualInterval offset 0 and the end is Day offset 1.
        /// </summary>
        DateTimePeriod CalcPeriod() {
            if(cePrevious.Checked)
                return CreateDateTimePeriod(actualInterval, -1, actualInterval, 0);
            if(ceThis.Checked)
                return CreateDateTimePeriod(actualInterval, 0, actualInterval, 1);
            if(ceOneNext.Checked)
                return CreateDateTimePeriod(actualInterval, 1, actualInterval, 2);
            if(ceLast.Checked) {
                // The spin edits hold decimals, so their values are cast to int.
                int startOffset = ceIncludeCurrent.Checked ? -(int)seLast.Value + 1 : -(int)seLast.Value;
                int endOffset = ceIncludeCurrent.Checked ? 1 : 0;
                return CreateDateTimePeriod(actualInterval, startOffset, actualInterval, endOffset);
            }
            if(ceNext.Checked) {
                int startOffset = ceIncludeCurrent.Checked ? 0 : 1;
                int endOffset = ceIncludeCurrent.Checked ? (int)seNext.Value : (int)seNext.Value + 1;
                return CreateDateTimePeriod(actualInterval, startOffset, actualInterval, endOffset);
            }
            return CreateDateTimePeriod(actualInterval, 0, DateTimeInterval.Day, 1);
        }
        DateTimePeriod CreateDateTimePeriod(DateTimeInterval startInterval, int startOffset, DateTimeInterval endInterval, int endOffset) {
            var period = new DateTimePeriod {
                Start = new FlowDateTimePeriodLimit {
                    Interval = startInterval,
                    Offset = startOffset
                },
                End = new FlowDateTimePeriodLimit {
                    Interval = endInterval,
                    Offset = endOffset
                }
            };
            if(!string.IsNullOrEmpty(name))
                period.Name = name;
            return period;
        }

        /// <summary>
        /// Handlers are detached before the fields they use are nulled; the editors themselves are
        /// not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                UnsubscribeEvents();
                checkEdits.Clear();
                seLast = null;
                seNext = null;
                ceIncludeCurrent = null;
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
