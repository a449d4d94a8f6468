namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[{description}] - Desired layout for site and practice drop down fields in the web portals.
    /// </summary>
    public class PortalLocationLayoutFormatString : AConfigSettingDisplayFormat
    {
        /// <summary>
        /// Template for portal drop downs in which {description} is a replaced token.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[{description}] - Desired layout for site and practice drop down fields in the web portals."; } }
        /// <summary>
        /// Default shows only the description of each site or practice.
        /// </summary>
        public override string DefaultValue { get { return "{description}"; } }
    }
}
