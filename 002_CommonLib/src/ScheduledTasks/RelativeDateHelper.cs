/*
 * Turns a reference moment and a RelativeDates value into a DateRange for today, yesterday, or the
 * current or previous week, month or year.
 */
using System;

namespace CommonLib.ScheduledTasks
{
    public class RelativeDateHelper
    {
        public static string[] RelativeDateTypes
        {
            // The member names of the RelativeDates enum, as strings.
            get { return Enum.GetNames(typeof(RelativeDates)); }
            private set { throw new NotImplementedException(); }

        }

        public static DateRange GetRelativeDates(DateTime aDateTime, RelativeDates aRelativeDateType)
        {
            // Each range runs from Start inclusive to End exclusive, and the time of day of
            // aDateTime is discarded.
            DateRange dateRange = new DateRange();

            switch (aRelativeDateType)
            {
                case RelativeDates.Today:
                    // Today runs from midnight to the next midnight, 24 hours later.
                    dateRange = new DateRange
                    {
                        Start = new DateTime(aDateTime.Year, aDateTime.Month, aDateTime.Day),
                        End = new DateTime(aDateTime.Year, aDateTime.Month, aDateTime.Day).AddHours(24)
                    };
                    break;

                case RelativeDates.ThisWeek:
                    // Weeks start on Sunday, because DayOfWeek numbers Sunday as 0. Example: a
                    // Wednesday (3) steps back 3 days to Sunday, and End is the following Sunday.
                    dateRange = new DateRange
                    {
                        Start = aDateTime.Date.AddDays(-1 * Convert.ToInt32(aDateTime.DayOfWeek)),
                        End = aDateTime.Date.AddDays(-1 * Convert.ToInt32(aDateTime.DayOfWeek)).AddDays(7)
                    };
                    break;

                case RelativeDates.ThisMonth:
                    dateRange = new DateRange
                    {
                        Start = new DateTime(aDateTime.Year, aDateTime.Month, 1),
                        End = new DateTime(aDateTime.Year, aDateTime.Month, 1).AddMonths(1),
                    };
                    break;
                

                case RelativeDates.ThisYear:
                    dateRange = new DateRange
                    {
                        Start = new DateTime(aDateTime.Year, 1, 1),
                        End = new DateTime(aDateTime.Year + 1, 1, 1)
                    };
                    break;
                
                case RelativeDates.Yesterday:
                    dateRange = new DateRange
                    {
                        Start = new DateTime(aDateTime.Year, aDateTime.Month, aDateTime.Day).AddDays(-1),
                        End = new DateTime(aDateTime.Year, aDateTime.Month, aDateTime.Day)
                    };
                    break;

                case RelativeDates.LastWeek:
                    // Last week is the seven days that end at this week's Sunday.
                    dateRange = new DateRange
                    {
                        Start = aDateTime.Date.AddDays(-1 * Convert.ToInt32(aDateTime.DayOfWeek)).AddDays(-7),
                        End = aDateTime.Date.AddDays(-1 * Convert.ToInt32(aDateTime.DayOfWeek))
                    };
                    break;

                case RelativeDates.LastMonth:
                    // AddMonths(-1) from the first of the month also crosses year boundaries:
                    // January yields the previous December.
                    dateRange = new DateRange
                    {
                        Start = new DateTime(aDateTime.Year, aDateTime.Month, 1).AddMonths(-1),
                        End = new DateTime(aDateTime.Year, aDateTime.Month, 1)
                    };
                    break;

                case RelativeDates.LastYear:
                    dateRange = new DateRange
                    {
                        Start = new DateTime(aDateTime.Year - 1, 1, 1),
                        End = new DateTime(aDateTime.Year, 1, 1)
                    };
                    break;

                default:
                    // Any RelativeDates value without a case above is rejected.
                    throw new ArgumentException("RelativeDateType");
            }

            return dateRange;
        }

        public struct DateRange
        {
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
        }

    }
}
