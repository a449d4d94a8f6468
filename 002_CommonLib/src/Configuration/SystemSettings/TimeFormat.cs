namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[hh:mm tt] - Format for displaying times in RIS.
    /// </summary>
    public class TimeFormat : AConfigSettingString
    {
        /// <summary>
        /// A .NET custom format string; hh is the 12-hour clock and tt is AM/PM, so 14:30 shows as
        /// 02:30 PM.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[hh:mm tt] - Format for displaying times in RIS."; } }
        public override string DefaultValue { get { return "hh:mm tt"; } }
    }
}
