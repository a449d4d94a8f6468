namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Images for this exam are currently unavailable on the portal. Estimated availability is {PatientPortalImageAvailableDate(dddd, MMM dd, yyyy)}.] - Message to display to the patient when the diagnostic images are not available to display due to the hold back period.
    /// </summary>
    public class PPImagesHoldBackMessage : AConfigSettingString
    {
        /// <summary>
        /// The {PatientPortalImageAvailableDate(...)} token is filled with the image release date
        /// in the format given inside the parentheses.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Images for this exam are currently unavailable on the portal. Estimated availability is {PatientPortalImageAvailableDate(dddd, MMM dd, yyyy)}.] - Message to display to the patient when the diagnostic images are not available to display due to the hold back period."; } }
        public override string DefaultValue { get { return "Images for this exam are currently unavailable on the portal. Estimated availability is {PatientPortalImageAvailableDate(dddd, MMM dd, yyyy)}."; } }
    }
}
