namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This report is unavailable. Please contact the imaging center to request the report.] - Message to display to the portal user when the study is completed as ExtReportVerified and there will not be any report available in the RIS.
    /// </summary>
    public class PortalExtReportVerifiedReportMessage : AConfigSettingString
    {
        /// <summary>
        /// Applies to studies completed as ExtReportVerified, for which no report exists in RIS.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This report is unavailable. Please contact the imaging center to request the report.] - Message to display to the portal user when the study is completed as ExtReportVerified and there will not be any report available in the RIS."; } }
        public override string DefaultValue { get { return "This report is unavailable. Please contact the imaging center to request the report."; } }
    }
}
