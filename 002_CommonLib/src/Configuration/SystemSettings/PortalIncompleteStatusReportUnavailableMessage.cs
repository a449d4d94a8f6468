namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This report is currently unavailable on the portal. Please contact the imaging center to request the report.] - Message to display to the portal user when the report is not available, due to the fact the report is not complete when the hold back period has expired.
    /// </summary>
    public class PortalIncompleteStatusReportUnavailableMessage : AConfigSettingString
    {
        /// <summary>
        /// Shown when the hold back period has ended but the report is still not complete.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This report is currently unavailable on the portal. Please contact the imaging center to request the report.] - Message to display to the portal user when the report is not available, due to the fact the report is not complete when the hold back period has expired."; } }
        public override string DefaultValue { get { return "This report is currently unavailable on the portal. Please contact the imaging center to request the report."; } }
    }
}
