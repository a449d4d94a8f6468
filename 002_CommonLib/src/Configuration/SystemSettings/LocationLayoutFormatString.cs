namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Field name as String, Default=[description] - Desired layout for site and practice drop down fields ex. ({code}) {description}
    /// </summary>
    public class LocationLayoutFormatString : AConfigSettingCodeDescriptionFormat
    {
        /// <summary>
        /// The value is a template in which {code} and {description} are replaced per site or
        /// practice entry.
        /// </summary>
        public override string Description { get { return "Value=Field name as String, Default=[description] - Desired layout for site and practice drop down fields ex. ({code}) {description}"; } }
        /// <summary>
        /// Default shows only the description, e.g. "Main Street" rather than "(MS) Main Street".
        /// </summary>
        public override string DefaultValue { get { return "{description}"; } }
    }
}
