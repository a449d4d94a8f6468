using System;
using System.Collections.Generic;
using System.Data;
using CommonLib.Configuration;
using System.Linq;

namespace CommonLib.Helpers
{
    public class UtilizationManagementClock
    {
        /// <summary>
        /// Whole business hours between the two instants, counted only between the configured start
        /// and end of day. Saturdays, Sundays and rows in UMHolidays are skipped. The result is
        /// floored, so 7.9 hours becomes 7.
        /// </summary>
        public static double CalculateElapsedReviewHours(DateTimeOffset startDate, DateTimeOffset endDate, IEnumerable<DataRow> UMHolidays)
        {
            //Convert all into in the destination timezone
            if (startDate.Offset != endDate.Offset)
            {
                startDate = startDate.ToOffset(endDate.Offset);
            }

            DateTimeOffset pos = startDate;
            double hrs = 0;
            // Configured as minutes after midnight. For example, 480 gives 08:00 and 1020 gives
            // 17:00, a 9-hour day.
            var sod = new TimeSpan(0, Config.UMStartOfDayMinutes.CurrentValue, 0);
            var eod = new TimeSpan(0, Config.UMEndOfDayMinutes.CurrentValue, 0);
            DayOfWeek[] weekEnds = {DayOfWeek.Saturday, DayOfWeek.Sunday};
            List<DateTime> holidays = new List<DateTime>();
            foreach (DataRow row in UMHolidays)
            {
                // Each holiday row needs a non-null DateTime in um_holiday_date, or the cast
                // throws. Only the date part matches, through pos.Date.
                holidays.Add((DateTime)row["um_holiday_date"]);
            }
            while (pos <= endDate)
            {
                var sday = pos.Date.Add(sod);
                var eday = pos.Date.Add(eod);
                // Anchored to the start day, not to pos. This branch therefore only applies when
                // the end falls before the business start of the day after the start date.
                var startOffSet = startDate.Date.Add(sod);
                var tmrwda = startOffSet.AddDays(1);
                // Times before the start of business are moved up to sday, so early hours never
                // count.
                if (pos < sday)
                {
                    pos = sday;
                }
                if ((!weekEnds.Contains(pos.DayOfWeek)) && !holidays.Contains(pos.Date))
                {
                    // handel end date only
                    if (endDate < tmrwda)
                    {
                        // An end strictly inside business hours gives end (capped at eday) minus
                        // pos. For example, 09:00 to 13:30 gives 4.5, which is floored to 4.
                        if (endDate.TimeOfDay < eod && endDate.TimeOfDay > sod)
                        {
                            hrs = TimeSpan.FromTicks(Math.Min(endDate.Ticks, eday.Ticks) - pos.Ticks).TotalHours;
                            break;
                        }
                        // These checks compare against the machine's local DateTime.Today, not the
                        // inputs. The result therefore depends on the day the method runs.
                        if (startDate.Date.CompareTo(DateTime.Today) > 0 || endDate.TimeOfDay >= sod)
                        {
                            if (startDate.Date.CompareTo(DateTime.Today) >= 0 || endDate.TimeOfDay <= eod)
                            {
                                break;
                            }
                        }
                        // Whole business days from the start date to today. A start date later
                        // than today makes this negative.
                        int days = DateTime.Today.Subtract(startDate.Date).Days;
                        hrs = ((eod - sod).TotalHours) * days;
                        break;
                    }
                    //for each day except for the initial day if you looking for something that starts today
                    if (pos.Date == startDate.Date)
                    {
                        if ((eday - pos).TotalHours > 0)
                        {
                            hrs += (eday - pos).TotalHours;
                        }
                    }
                    else if (pos.Date == endDate.Date)
                    {
                        // pos was set to endDate just before this day's pass, so pos minus sday is
                        // the time worked on the last day.
                        if ((pos - sday).TotalHours > 0)
                        {
                            if (endDate.TimeOfDay < eod)
                            {
                                hrs += (pos - sday).TotalHours;
                            }
                            else
                            {
                                hrs += (eday - sday).TotalHours;
                            }
                        }
                    }
                    else
                    {
                        // A full business day for each weekday strictly between the start and end
                        // dates.
                        hrs += (eod - sod).TotalHours;
                    }
                }
                pos = pos.AddDays(1);
                // Lands exactly on endDate for the final pass, so the last day is measured to the
                // real end time, not the time carried from the start.
                if (pos.Date == endDate.Date) pos = endDate;
            }
            hrs = Math.Floor(hrs);
            return hrs;
        }
    }
}
