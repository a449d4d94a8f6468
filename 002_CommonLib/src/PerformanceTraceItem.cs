namespace CommonLib
{
    /// <summary>
    /// One timed operation queued for the performance log of its section.
    /// </summary>
    public class PerformanceTraceItem
    {
        public string Section { get; set; }
        public string Operation { get; set; }
        public long ExecutionTime { get; set; }

        public override string ToString()
        {
            return string.Format("{0}, {1}", Operation, ExecutionTime);
        }
    }
}
