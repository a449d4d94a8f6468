/*
 * Named relative periods; members take implicit values 0 through 7 in order.
 */
namespace CommonLib.ScheduledTasks
{
    public enum RelativeDates
    {
        Today,
        ThisWeek,
        ThisMonth,
        ThisYear,
        Yesterday,
        LastWeek,
        LastMonth,
        LastYear
    }
}
