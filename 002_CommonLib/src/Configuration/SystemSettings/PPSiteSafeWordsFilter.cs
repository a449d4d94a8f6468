namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Desired layout for site and excluding the safewords to restrict locations e.g. {safewords}.
    /// </summary>
    public class PPSiteSafeWordsFilter : AConfigSettingString
    {
        /// <summary>
        /// Site filter that uses safewords to restrict which locations are offered, e.g.
        /// {safewords}.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Desired layout for site and excluding the safewords to restrict locations e.g. {safewords}."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
