namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Images for this exam are currently unavailable on the portal. Please use {GetHelp} to request images.] - Message to display to the patient when the diagnostic images are not available due to no images existing on the PACS server.
    /// </summary>
    public class PortalImageNoImagesMessage : AConfigSettingString
    {
        /// <summary>
        /// Used when the PACS server holds no images for the exam; {GetHelp} is a placeholder that
        /// gets replaced.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Images for this exam are currently unavailable on the portal. Please use {GetHelp} to request images.] - Message to display to the patient when the diagnostic images are not available due to no images existing on the PACS server."; } }
        public override string DefaultValue { get { return "Images for this exam are currently unavailable on the portal. Please use {GetHelp} to request images."; } }
    }
}
