namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This Fax cover sheet is currently unavailable on the portal. Please contact the imaging center to request the cover letter.] - Message to display to the Connect portal user when the Fax Cover sheet is not available due to unexpected error, e.g. SSRS report server is unavailable or not configured.
    /// </summary>
    public class PortalFaxCoverSheetUnavailableMessage : AConfigSettingString
    {
        /// <summary>
        /// Shown when the fax cover sheet cannot be produced, e.g. because the SSRS report server
        /// is unavailable or not configured.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This Fax cover sheet is currently unavailable on the portal. Please contact the imaging center to request the cover letter.] - Message to display to the Connect portal user when the Fax Cover sheet is not available due to unexpected error, e.g. SSRS report server is unavailable or not configured."; } }
        public override string DefaultValue { get { return "This Fax cover sheet is currently unavailable on the portal. Please contact the imaging center to request the cover letter."; } }
    }
}
