namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Images for this exam are unavailable on the portal. Please use {GetHelp} to request images.] - Message to display to the portal user when the diagnostic images are not available due to the PACS server being unavailable.
    /// </summary>
    public class PortalImageUnAvailableMessage : AConfigSettingString
    {
        /// <summary>
        /// Used when the PACS server is unavailable; {GetHelp} is a placeholder that gets replaced.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Images for this exam are unavailable on the portal. Please use {GetHelp} to request images.] - Message to display to the portal user when the diagnostic images are not available due to the PACS server being unavailable."; } }
        public override string DefaultValue { get { return "Images for this exam are unavailable on the portal. Please use {GetHelp} to request images."; } }
    }
}
