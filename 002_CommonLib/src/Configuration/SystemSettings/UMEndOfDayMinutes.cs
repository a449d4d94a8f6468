namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Minutes as Integer, Default=[960] - The end of day in minutes for calculating UM elapsed review time.
    /// </summary>
    public class UMEndOfDayMinutes : AConfigSettingInt
    {
        /// <summary>
        /// Counted in minutes from midnight; it should stay above the start of day.
        /// </summary>
        public override string Description { get { return "Value=Minutes as Integer, Default=[960] - The end of day in minutes for calculating UM elapsed review time."; } }
        /// <summary>
        /// 960 minutes is 4:00 PM, which gives an 8-hour review day with the default start.
        /// </summary>
        public override int DefaultValue { get { return 960; } }
    }
}
