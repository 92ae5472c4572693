/*
 * Turns a calendar interval plus a relative-period kind (previous, this, next, last several, next
 * several, period to date) into the string id of the caption shown for it. Seven lookup tables,
 * one for each interval from year down to second, are built once when the class is first used.
 * GetLocalization picks the table for the requested interval, and callers then index it by
 * DateTimePeriods. Only the year, quarter and month tables contain a PeriodToDate entry.
 */
using System;
using System.Collections.Generic;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWin.Localization;
using DevExpress.DashboardCommon.Native;

namespace DevExpress.DashboardWin.Native {
	/// <summary>
	/// Holds only static state and static methods, so every caller shares the same seven tables.
	/// </summary>
	public class RelativeDateTimePeriodsLocalizer {
		/// <summary>
		/// Each field below maps a DateTimePeriods value to the caption id for one interval; all
		/// seven are assigned in the static constructor and never reassigned.
		/// </summary>
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> yearLocalization;
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> quarterLocalization;
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> monthLocalization;
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> dayLocalization;
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> hourLocalization;
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> minuteLocalization;
		static readonly Dictionary<DateTimePeriods, DashboardWinStringId> secondLocalization;

		/// <summary>
		/// The static constructor runs once, before the first access to the class, so
		/// GetLocalization never returns an unassigned null table.
		/// </summary>
		static RelativeDateTimePeriodsLocalizer() {
			yearLocalization = CreateYearLocalization();
			quarterLocalization = CreateQuarterLocalization();
			monthLocalization = CreateMonthLocalization();
			dayLocalization = CreateDayLocalization();
			hourLocalization = CreateHourLocalization();
			minuteLocalization = CreateMinuteLocalization();
			secondLocalization = CreateSecondLocalization();
		}

		/// <summary>
		/// Six entries: the three single-period kinds, the two multi-period kinds (plural captions
		/// such as LastYears), and PeriodToDate mapped to the year-to-date caption.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateYearLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.PreviousYearLabelCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.ThisYearLabelCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.NextYearLabelCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastYearsLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextYearsLabelCaption },
				{ DateTimePeriods.PeriodToDate, DashboardWinStringId.YearToDateLabelCaption }
			};
		}
		/// <summary>
		/// Same six keys as the year table, with quarter captions.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateQuarterLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.PreviousQuarterLabelCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.ThisQuarterLabelCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.NextQuarterLabelCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastQuartersLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextQuartersLabelCaption },
				{ DateTimePeriods.PeriodToDate, DashboardWinStringId.QuarterToDateLabelCaption }
			};
		}
		/// <summary>
		/// Same six keys as the year table, with month captions.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateMonthLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.PreviousMonthLabelCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.ThisMonthLabelCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.NextMonthLabelCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastMonthsLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextMonthsLabelCaption },
				{ DateTimePeriods.PeriodToDate, DashboardWinStringId.MonthToDateLabelCaption }
			};
		}
		/// <summary>
		/// Only five entries, with no PeriodToDate key, so indexing this table with PeriodToDate
		/// throws KeyNotFoundException. The single-day kinds use the yesterday, today and tomorrow
		/// check-edit captions rather than Previous/This/Next label captions.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateDayLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.YesterdayCheckEditCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.TodayCheckEditCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.TomorrowCheckEditCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastDaysLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextDaysLabelCaption },
			};
		}
		/// <summary>
		/// Five entries with no PeriodToDate key, following the pattern of the day table but with
		/// label captions throughout.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateHourLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.PreviousHourLabelCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.ThisHourLabelCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.NextHourLabelCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastHoursLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextHoursLabelCaption }
			};
		}
		/// <summary>
		/// Five entries with no PeriodToDate key, with minute captions.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateMinuteLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.PreviousMinuteLabelCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.ThisMinuteLabelCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.NextMinuteLabelCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastMinutesLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextMinutesLabelCaption }
			};
		}
		/// <summary>
		/// Five entries with no PeriodToDate key, with second captions.
		/// </summary>
		static Dictionary<DateTimePeriods, DashboardWinStringId> CreateSecondLocalization() {
			return new Dictionary<DateTimePeriods, DashboardWinStringId> {
				{ DateTimePeriods.PreviousPeriod, DashboardWinStringId.PreviousSecondLabelCaption },
				{ DateTimePeriods.ThisPeriod, DashboardWinStringId.ThisSecondLabelCaption },
				{ DateTimePeriods.NextPeriod, DashboardWinStringId.NextSecondLabelCaption },
				{ DateTimePeriods.LastPeriods, DashboardWinStringId.LastSecondsLabelCaption },
				{ DateTimePeriods.NextPeriods, DashboardWinStringId.NextSecondsLabelCaption }
			};
		}
		/// <summary>
		/// Returns the shared static dictionary itself rather than a new one, so each call for the
		/// same interval yields the same instance, and any change a caller makes to it is seen by
		/// all later callers. For example, Month returns a table in which ThisPeriod gives
		/// ThisMonthLabelCaption.
		/// </summary>
		public static Dictionary<DateTimePeriods, DashboardWinStringId> GetLocalization(DateTimeInterval interval) {
			switch (interval) {
				case DateTimeInterval.Year:
					return yearLocalization;
				case DateTimeInterval.Quarter:
					return quarterLocalization;
				case DateTimeInterval.Month:
					return monthLocalization;
				case DateTimeInterval.Day:
					return dayLocalization;
				case DateTimeInterval.Hour:
					return hourLocalization;
				case DateTimeInterval.Minute:
					return minuteLocalization;
				case DateTimeInterval.Second:
					return secondLocalization;
				// Any interval other than the seven handled cases ends here, including an integer
				// cast to DateTimeInterval that names no member. It throws a plain Exception whose
				// message is built by Helper.GetUnknownEnumValueMessage.
				default:
					throw new Exception(Helper.GetUnknownEnumValueMessage(interval));
			}
		}
	}
}
