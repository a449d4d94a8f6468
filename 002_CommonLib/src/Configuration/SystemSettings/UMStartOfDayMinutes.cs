namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer, Default=[480] - The start of day in minutes for calculating UM elapsed review time.
    /// </summary>
    public class UMStartOfDayMinutes : AConfigSettingInt
    {
        /// <summary>
        /// Counted in minutes from midnight when measuring UM review time.
        /// </summary>
        public override string Description { get { return "Value=Integer, Default=[480] - The start of day in minutes for calculating UM elapsed review time."; } }
        /// <summary>
        /// 480 minutes is 8:00 AM.
        /// </summary>
        public override int DefaultValue { get { return 480; } }
    }
}
