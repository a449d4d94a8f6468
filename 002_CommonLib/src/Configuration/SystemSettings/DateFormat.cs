namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[MM-dd-yyyy] - Format for displaying dates in RIS.
    /// </summary>
    public class DateFormat : AConfigSettingString
    {
        /// <summary>
        /// A .NET custom date format string; with the default, 5 March 2024 shows as 03-05-2024.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[MM-dd-yyyy] - Format for displaying dates in RIS."; } }
        public override string DefaultValue { get { return "MM-dd-yyyy"; } }
    }
}
