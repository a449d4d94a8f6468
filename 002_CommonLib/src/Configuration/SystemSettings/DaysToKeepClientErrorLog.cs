namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Default=[60] - Number of days to keep an error log after it has been generated.
    /// </summary>
    public class DaysToKeepClientErrorLog : AConfigSettingInt
    {
        /// <summary>
        /// Client error logs older than this many days after creation are removed.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Default=[60] - Number of days to keep an error log after it has been generated."; } }
        /// <summary>
        /// With the default, a log created on day 0 is kept through 60 days.
        /// </summary>
        public override int DefaultValue { get { return 60; } }
    }
}
