namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This report is unavailable on the portal. Please contact the imaging center to request the report.] - Message to display to the portal user when the legacy/migrated report is not available.
    /// </summary>
    public class PortalLegacyReportUnavailableMessage : AConfigSettingString
    {
        /// <summary>
        /// Applies to legacy or migrated reports that are not available on the portal.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This report is unavailable on the portal. Please contact the imaging center to request the report.] - Message to display to the portal user when the legacy/migrated report is not available."; } }
        public override string DefaultValue { get { return "This report is unavailable on the portal. Please contact the imaging center to request the report."; } }
    }
}
