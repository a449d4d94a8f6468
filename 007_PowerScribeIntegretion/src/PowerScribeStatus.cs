namespace PowerScribeIntegretion
{
    /// <summary>
    /// The status of a report as PowerScribe reports it in its report events
    /// </summary>
    public enum PowerScribeStatus
    {
        None = 0,
        Draft = 1,
        Prelim = 2,
        Signed = 3
    }
}
