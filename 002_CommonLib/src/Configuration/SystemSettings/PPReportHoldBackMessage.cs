namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This report is currently unavailable on the portal. Estimated availability is {PatientPortalReportAvailableDate(dddd, MMM dd, yyyy)}. Reports are made available on the portal only after they are sent to the referring provider for review.] - Message to display to the Patient Portal user when the report is not available to display due to the hold back period.
    /// </summary>
    public class PPReportHoldBackMessage : AConfigSettingString
    {
        /// <summary>
        /// The {PatientPortalReportAvailableDate(...)} token is filled with the computed release
        /// date using the format inside the parentheses.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This report is currently unavailable on the portal. Estimated availability is {PatientPortalReportAvailableDate(dddd, MMM dd, yyyy)}. Reports are made available on the portal only after they are sent to the referring provider for review.] - Message to display to the Patient Portal user when the report is not available to display due to the hold back period."; } }
        /// <summary>
        /// This value has two spaces before "Reports", whereas the Description text shows one.
        /// </summary>
        public override string DefaultValue { get { return "This report is currently unavailable on the portal. Estimated availability is {PatientPortalReportAvailableDate(dddd, MMM dd, yyyy)}.  Reports are made available on the portal only after they are sent to the referring provider for review."; } }
    }
}
