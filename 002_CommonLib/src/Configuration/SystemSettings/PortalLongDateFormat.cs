namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[dddd, MMMM dd, yyyy] - Format for displaying dates in the Portal.
    /// </summary>
    public class PortalLongDateFormat : AConfigSettingString
    {
        /// <summary>
        /// A .NET custom format string, used in the portals.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[dddd, MMMM dd, yyyy] - Format for displaying dates in the Portal."; } }
        /// <summary>
        /// Gives a result such as "Tuesday, March 05, 2024".
        /// </summary>
        public override string DefaultValue { get { return "dddd, MMMM dd, yyyy"; } }
    }
}
