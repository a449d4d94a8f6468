namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Default=[False] - When True, a PDF version of the report will display to the user (when unavailable, a PDF version of the 'report unavailable' message will display). When False, the pre-existing HTML report format is used. Caution: Review 3.2017.6.14 Release Notes before modifying. Updated in v2017.6.1.4
    /// </summary>
    public class PortalDiagnosticReportPDFPrint : AConfigSettingBool
    {
        /// <summary>
        /// When true, the report and the unavailable message are both shown as PDF. When false,
        /// HTML is used. Check the release notes before changing this.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Default=[False] - When True, a PDF version of the report will display to the user (when unavailable, a PDF version of the 'report unavailable' message will display). When False, the pre-existing HTML report format is used. Caution: Review 3.2017.6.14 Release Notes before modifying. Updated in v2017.6.1.4"; } }
        public override bool DefaultValue { get { return false; } }
    }
}
