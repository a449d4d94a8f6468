namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This report is unavailable on the portal. Please contact the imaging center to request the report.] - Message to display to the portal user when the report is not available due to unexpected error (e.g. when the SSRS report server is unavailable, or not configured).
    /// </summary>
    public class PortalReportUnAvailableMessage : AConfigSettingString
    {
        /// <summary>
        /// Shown when report generation fails unexpectedly, e.g. because the SSRS server is down or
        /// not configured.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This report is unavailable on the portal. Please contact the imaging center to request the report.] - Message to display to the portal user when the report is not available due to unexpected error (e.g. when the SSRS report server is unavailable, or not configured)."; } }
        public override string DefaultValue { get { return "This report is unavailable on the portal. Please contact the imaging center to request the report."; } }
    }
}
