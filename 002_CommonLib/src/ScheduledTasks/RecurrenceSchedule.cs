/*
 * Holds the settings of a recurring schedule as plain data, with no logic of its own.
 * RecurrenceSchedule combines an interval kind and an end rule (an end date or an occurrence
 * count) with progress fields: intervals completed, the start date, and the last start and
 * completion times. It also holds one options object per interval kind: yearly, monthly, weekly
 * and daily. The yearly and monthly options can describe a day either by number or as a week
 * number plus a DayOfWeek. Any code that evaluates or advances a schedule reads and writes these
 * properties directly.
 */
using System;

namespace CommonLib.ScheduledTasks
{
    public class RecurrenceSchedule
    {
        public RecurrenceInterval Interval { get; set; }
        public EndOfSchedule EndOfSchedule { get; set; }
        public DateTime EndByDate { get; set; }
        public int EndAfterXOccurences { get; set; }

        public YearlyRecurrenceOptions YearlyRecurrenceOptions { get; set; }
        public MonthlyRecurrenceOptions MonthlyRecurrenceOptions { get; set; }
        public WeeklyRecurrenceOptions WeeklyRecurrenceOptions { get; set; }
        public DailyRecurrenceOptions DailyRecurrenceOptions { get; set; }

        public int IntervalsCompleted { get; set; }
        public DateTime IntervalStartDate { get; set; }
        public DateTime LastIntervalStarted { get; set; }
        public DateTime LastIntervalCompleted { get; set; }
    }

    public class YearlyRecurrenceOptions
    {
        public bool IsUsingAbsoluteDate { get; set; }
        public int OnMonthNumber { get; set; }
        public int OnDayNumber { get; set; }
        public int RunEveryXYears { get; set; }
        public WeekNumber WeekNumber { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
    }

    public class MonthlyRecurrenceOptions
    {
        public bool IsUsingAbsoluteDayNumber { get; set; }
        public int OnDayNumber { get; set; }
        public int RunEveryXMonths { get; set; }
        public WeekNumber WeekNumber { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
    }

    public class WeeklyRecurrenceOptions
    {
        public int RunEveryXWeeks { get; set; }
        public DayOfWeek[] RunOnDays { get; set; }
    }

    public class DailyRecurrenceOptions
    {
        public int RunEveryXDays { get; set; }
        public bool RunEveryWeekDay { get; set; }
    }
}
