namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Alert: This report is a communication between the radiologist and the ordering provider. You should review and interpret these results only in consultation with your provider. If appropriate, please schedule a follow-up appointment with your provider.] - Message displayed to the patient when a report is visible.
    /// </summary>
    public class PPDisplayedReportAlert : AConfigSettingString
    {
        /// <summary>
        /// Shown to the patient whenever a report is visible, advising review with their provider.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Alert: This report is a communication between the radiologist and the ordering provider. You should review and interpret these results only in consultation with your provider. If appropriate, please schedule a follow-up appointment with your provider.] - Message displayed to the patient when a report is visible."; } }
        public override string DefaultValue { get { return "Alert: This report is a communication between the radiologist and the ordering provider. You should review and interpret these results only in consultation with your provider. If appropriate, please schedule a follow-up appointment with your provider."; } }
    }
}
