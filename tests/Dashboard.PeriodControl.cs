/*
 * Drives a RelativeDateTimePeriodControl on a real shown form through its named child editors and
 * checks what it reports. Host builds the control with a minimum and an actual interval, docks it
 * on a form sized to the control's MinimumSize, shows the form, pumps messages and counts
 * PeriodChanged. Each test then either checks choice and spin editors and reads Period, Interval
 * and the editors' enabled state, or calls Initialize with a period and checks which choice it
 * selects. Period and AssertPeriod build and compare the four interval and offset values, and
 * FixedLimit supplies a limit that is not relative.
 */
using System;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWin.Native;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests {
    /// <summary>
    /// DisableParallelization keeps this collection's tests from running alongside any other test,
    /// so only one form is shown and pumped at a time.
    /// </summary>
    [CollectionDefinition("Dashboard.WinForms", DisableParallelization = true)]
    public class DashboardWinFormsCollection {
    }

    [Collection("Dashboard.WinForms")]
    public class DashboardPeriodControl {
        /// <summary>
        /// The six option check edits, in caption order; CaptionsFollowTheInterval relies on this
        /// order, comparing indices 0 to 4 in a loop and handling index 5, ceToDate, on its own.
        /// </summary>
        static readonly string[] Choices = { "cePrevious", "ceThis", "ceOneNext", "ceLast", "ceNext", "ceToDate" };

        // The control on a shown form, counting PeriodChanged.
        sealed class Host : IDisposable {
            readonly Form form = new Form();
            public readonly RelativeDateTimePeriodControl Control;
            /// <summary>
            /// Raised only by the handler attached in the constructor; tests reset it to zero
            /// before the action whose events they want to count.
            /// </summary>
            public int Changes;
            public Host(DateTimeInterval minInterval, DateTimeInterval actualInterval) {
                Control = new RelativeDateTimePeriodControl(minInterval, actualInterval) { Dock = DockStyle.Fill };
                Control.PeriodChanged += (s, e) => Changes++;
                // With Dock set to Fill, this lays the control out at its smallest allowed size.
                form.ClientSize = Control.MinimumSize;
                form.Controls.Add(Control);
                // A child's Visible reads false while its form is hidden, so the form must be
                // shown before the ceToDate Visible assertions mean anything; DoEvents then
                // handles the messages queued by showing it.
                form.Show();
                Application.DoEvents();
            }
            public T Find<T>(string name) where T : Control {
                // Searches all nesting levels and takes the first match; a missing name throws on
                // the index and a wrong type throws on the cast.
                return (T)Control.Controls.Find(name, true)[0];
            }
            public void Dispose() {
                // Disposing the form also disposes the control under test and its editors.
                form.Dispose();
            }
        }
        static DateTimePeriod Period(DateTimeInterval startInterval, int startOffset, DateTimeInterval endInterval, int endOffset) {
            return new DateTimePeriod {
                Start = new FlowDateTimePeriodLimit { Interval = startInterval, Offset = startOffset },
                End = new FlowDateTimePeriodLimit { Interval = endInterval, Offset = endOffset }
            };
        }
        static void AssertPeriod(IDateTimePeriod period, DateTimeInterval startInterval, int startOffset, DateTimeInterval endInterval, int endOffset) {
            // All four values are compared as one array, so a failure reports them together.
            Assert.Equal(new object[] { startInterval, startOffset, endInterval, endOffset },
                new object[] { period.Start.Interval, period.Start.Offset, period.End.Interval, period.End.Offset });
            // Requires both limits of the read-back period to be relative.
            Assert.True(period.Start.Relative && period.End.Relative);
        }
        /// <summary>
        /// A limit that reports Relative as false, used to see how Initialize treats a period it
        /// cannot show as relative.
        /// </summary>
        class FixedLimit : IDateTimePeriodLimit {
            public bool Relative { get { return false; } }
            public DateTimeInterval Interval { get { return DateTimeInterval.Year; } }
            public int Offset { get { return 0; } }
        }

        // Picking a choice sets Period and raises PeriodChanged.
        [Theory]
        [InlineData("cePrevious", 0, false, DateTimeInterval.Year, -1, DateTimeInterval.Year, 0)]
        [InlineData("ceThis", 0, false, DateTimeInterval.Year, 0, DateTimeInterval.Year, 1)]
        [InlineData("ceOneNext", 0, false, DateTimeInterval.Year, 1, DateTimeInterval.Year, 2)]
        [InlineData("ceLast", 3, false, DateTimeInterval.Year, -3, DateTimeInterval.Year, 0)]
        [InlineData("ceLast", 3, true, DateTimeInterval.Year, -2, DateTimeInterval.Year, 1)]
        [InlineData("ceNext", 3, false, DateTimeInterval.Year, 1, DateTimeInterval.Year, 4)]
        [InlineData("ceNext", 3, true, DateTimeInterval.Year, 0, DateTimeInterval.Year, 3)]
        [InlineData("ceToDate", 0, false, DateTimeInterval.Year, 0, DateTimeInterval.Day, 1)]
        public void PickingAChoiceSetsThePeriod(string choice, int count, bool includeCurrent, DateTimeInterval startInterval, int startOffset, DateTimeInterval endInterval, int endOffset) {
            using(Host host = new Host(DateTimeInterval.Day, DateTimeInterval.Year)) {
                // Checks some other choice first, cePrevious unless that is the one under test, so
                // checking choice next is a switch away from a different choice.
                host.Find<CheckEdit>(choice == "cePrevious" ? "ceThis" : "cePrevious").Checked = true;
                // Counts only the events raised by the pick below.
                host.Changes = 0;
                host.Find<CheckEdit>(choice).Checked = true;
                Assert.True(host.Changes > 0);
                if(count > 0) {
                    // Offsets follow from the count and the include flag: ceLast 3 gives Year -3
                    // to 0, and including the current year moves both ends up by one to -2 to 1;
                    // ceNext 3 gives 1 to 4, or 0 to 3 when the current year is included.
                    host.Find<SpinEdit>(choice == "ceLast" ? "seLast" : "seNext").Value = count;
                    host.Find<CheckEdit>("ceIncludeCurrent").Checked = includeCurrent;
                }
                AssertPeriod(host.Control.Period, startInterval, startOffset, endInterval, endOffset);
                Assert.Equal(DateTimeInterval.Year, host.Control.Interval);
                // The choices act as a group: exactly the picked one is checked.
                foreach(string name in Choices)
                    Assert.Equal(name == choice, host.Find<CheckEdit>(name).Checked);
                // The include flag and the spin edits are enabled only for the choice they belong
                // to.
                Assert.Equal(choice == "ceLast" || choice == "ceNext", host.Find<CheckEdit>("ceIncludeCurrent").Enabled);
                Assert.Equal(choice == "ceLast", host.Find<SpinEdit>("seLast").Enabled);
                Assert.Equal(choice == "ceNext", host.Find<SpinEdit>("seNext").Enabled);
            }
        }

        // Initialize shows a given period.
        [Fact]
        public void InitializeShowsTheGivenPeriod() {
            using(Host host = new Host(DateTimeInterval.Day, DateTimeInterval.Year)) {
                // Year -2 to 1 spans 1 - (-2) = 3 years ending after the current one, so it must
                // show as ceLast with count 3 and the current period included.
                host.Control.Initialize(Period(DateTimeInterval.Year, -2, DateTimeInterval.Year, 1), "My period");
                Assert.True(host.Find<CheckEdit>("ceLast").Checked);
                Assert.True(host.Find<CheckEdit>("ceIncludeCurrent").Checked);
                Assert.Equal(3m, host.Find<SpinEdit>("seLast").Value);
                AssertPeriod(host.Control.Period, DateTimeInterval.Year, -2, DateTimeInterval.Year, 1);
                Assert.Equal("My period", host.Control.Period.Name);
                Assert.True(host.Changes > 0);
                // A null period is rejected with ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => host.Control.Initialize(null, "x"));
            }
        }
        [Theory]
        [InlineData(DateTimeInterval.Year, 0, DateTimeInterval.Day, 1, "ceToDate", false, 1)]
        [InlineData(DateTimeInterval.Year, -1, DateTimeInterval.Year, 0, "cePrevious", false, 1)]
        [InlineData(DateTimeInterval.Year, 0, DateTimeInterval.Year, 1, "ceThis", false, 1)]
        [InlineData(DateTimeInterval.Year, 1, DateTimeInterval.Year, 2, "ceOneNext", false, 1)]
        [InlineData(DateTimeInterval.Year, 0, DateTimeInterval.Year, 4, "ceNext", true, 4)]
        public void InitializePicksTheMatchingChoice(DateTimeInterval startInterval, int startOffset, DateTimeInterval endInterval, int endOffset, string choice, bool includeCurrent, int count) {
            using(Host host = new Host(DateTimeInterval.Day, DateTimeInterval.Year)) {
                host.Control.Initialize(Period(startInterval, startOffset, endInterval, endOffset), null);
                foreach(string name in Choices)
                    Assert.Equal(name == choice, host.Find<CheckEdit>(name).Checked);
                if(choice == "ceLast" || choice == "ceNext") {
                    Assert.Equal(includeCurrent, host.Find<CheckEdit>("ceIncludeCurrent").Checked);
                    Assert.Equal(count, host.Find<SpinEdit>(choice == "ceLast" ? "seLast" : "seNext").Value);
                }
                AssertPeriod(host.Control.Period, startInterval, startOffset, endInterval, endOffset);
                // A null name from Initialize leaves the period named Period.
                Assert.Equal("Period", host.Control.Period.Name);
            }
        }
        [Fact]
        public void InitializeShowsAPeriodWithoutRelativeLimitsAsThisPeriod() {
            using(Host host = new Host(DateTimeInterval.Day, DateTimeInterval.Month)) {
                // Two non-relative limits show as ceThis, and the period becomes the control's
                // actual interval, Month 0 to 1, not the limits' own Year.
                host.Control.Initialize(new DateTimePeriod { Start = new FixedLimit(), End = new FixedLimit() }, null);
                Assert.True(host.Find<CheckEdit>("ceThis").Checked);
                AssertPeriod(host.Control.Period, DateTimeInterval.Month, 0, DateTimeInterval.Month, 1);
                // A missing start limit with a default end limit also falls back to ceThis.
                host.Control.Initialize(new DateTimePeriod { End = new FlowDateTimePeriodLimit() }, null);
                Assert.True(host.Find<CheckEdit>("ceThis").Checked);
            }
        }

        // Captions per interval, to-date only where offered.
        [Theory]
        [InlineData(DateTimeInterval.Day, DateTimeInterval.Year, "Previous year|This year|Next year|Last years|Next years|This year to date")]
        [InlineData(DateTimeInterval.Second, DateTimeInterval.Month, "Previous month|This month|Next month|Last months|Next months|This month to date")]
        [InlineData(DateTimeInterval.Month, DateTimeInterval.Year, "Previous year|This year|Next year|Last years|Next years|")]
        [InlineData(DateTimeInterval.Day, DateTimeInterval.Quarter, "Previous quarter|This quarter|Next quarter|Last quarters|Next quarters|")]
        [InlineData(DateTimeInterval.Day, DateTimeInterval.Day, "Yesterday|Today|Tomorrow|Last days|Next days|")]
        [InlineData(DateTimeInterval.Hour, DateTimeInterval.Hour, "Previous hour|This hour|Next hour|Last hours|Next hours|")]
        [InlineData(DateTimeInterval.Minute, DateTimeInterval.Minute, "Previous minute|This minute|Next minute|Last minutes|Next minutes|")]
        [InlineData(DateTimeInterval.Second, DateTimeInterval.Second, "Previous second|This second|Next second|Last seconds|Next seconds|")]
        public void CaptionsFollowTheInterval(DateTimeInterval minInterval, DateTimeInterval actualInterval, string captions) {
            using(Host host = new Host(minInterval, actualInterval)) {
                string[] expected = captions.Split('|');
                for(int i = 0; i < Choices.Length - 1; i++)
                    Assert.Equal(expected[i], host.Find<CheckEdit>(Choices[i]).Text);
                CheckEdit toDate = host.Find<CheckEdit>("ceToDate");
                // ceToDate is expected to be visible only where the data gives a caption for it:
                // here Day with Year and Second with Month, but not Month with Year, Day with
                // Quarter or equal intervals.
                Assert.Equal(expected[5] != "", toDate.Visible);
                if(toDate.Visible)
                    Assert.Equal(expected[5], toDate.Text);
                Assert.Equal("Include current period", host.Find<CheckEdit>("ceIncludeCurrent").Text);
            }
        }
        [Fact]
        public void WeekHasNoCaptions() {
            // Assert.Throws needs exactly Exception, not a subclass; no captions exist for Week,
            // and the message names it.
            Exception e = Assert.Throws<Exception>(() => RelativeDateTimePeriodsLocalizer.GetLocalization(DateTimeInterval.Week));
            Assert.Contains("Week", e.Message);
            // The constructor fails the same way when Week is the actual interval.
            Assert.Throws<Exception>(() => new RelativeDateTimePeriodControl(DateTimeInterval.Day, DateTimeInterval.Week));
        }
    }
}
