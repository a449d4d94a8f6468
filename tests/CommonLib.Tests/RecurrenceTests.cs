/*
 * Checks RelativeDateHelper's ranges on New Year's Day 2025, where the previous ranges must fall
 * in 2024 and every range is half-open, ending where the next one begins.
 */
using System;
using CommonLib.ScheduledTasks;
using Xunit;

namespace CommonLib.Tests
{
    /// <summary>
    /// The relative date ranges of 002's scheduled tasks, across a year's end.
    /// </summary>
    public class RecurrenceTests
    {
        static Tuple<DateTime, DateTime> Range(RelativeDates aRelativeDate)
        {
            // New Year's Day 2025, a Wednesday, in the morning.
            RelativeDateHelper.DateRange wRange = RelativeDateHelper.GetRelativeDates(new DateTime(2025, 1, 1, 9, 30, 0), aRelativeDate);
            // A tuple lets one assertion compare both ends at once.
            return Tuple.Create(wRange.Start, wRange.End);
        }

        [Fact]
        public void OnNewYearsDayThePreviousRangesLieInTheOldYearAndEndWhereTheCurrentOnesStart()
        {
            Assert.Equal(Tuple.Create(new DateTime(2024, 12, 31), new DateTime(2025, 1, 1)), Range(RelativeDates.Yesterday));
            Assert.Equal(Tuple.Create(new DateTime(2025, 1, 1), new DateTime(2025, 1, 2)), Range(RelativeDates.Today));
            // The week holding Wednesday 1 January starts on Sunday 29 December and ends at the
            // next Sunday, 5 January.
            Assert.Equal(Tuple.Create(new DateTime(2024, 12, 29), new DateTime(2025, 1, 5)), Range(RelativeDates.ThisWeek));
            Assert.Equal(Tuple.Create(new DateTime(2024, 12, 1), new DateTime(2025, 1, 1)), Range(RelativeDates.LastMonth));
            Assert.Equal(Tuple.Create(new DateTime(2024, 1, 1), new DateTime(2025, 1, 1)), Range(RelativeDates.LastYear));
            Assert.Equal(Tuple.Create(new DateTime(2025, 1, 1), new DateTime(2026, 1, 1)), Range(RelativeDates.ThisYear));
            // The value 8 lies outside the defined kinds and is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => Range((RelativeDates)8));
        }
    }
}
