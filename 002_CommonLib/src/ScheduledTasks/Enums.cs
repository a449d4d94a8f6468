/*
 * Scheduling enums for recurrence interval, week number and end-of-schedule rule. Each starts at
 * NotSpecified = 0, so an unset field reads as NotSpecified.
 */
namespace CommonLib.ScheduledTasks
{
    public enum RecurrenceInterval
    {
        NotSpecified = 0,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
    public enum WeekNumber
    {
        NotSpecified = 0,
        First,
        Second,
        Third,
        Fourth
    }
    public enum EndOfSchedule
    {
        NotSpecified = 0,
        NoEndDate,
        AfterXOccurences,
        AfterSpecifiedDate
    }

}
