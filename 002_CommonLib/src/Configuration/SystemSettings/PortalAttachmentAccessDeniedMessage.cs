namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Attachments for this exam are unavailable on the portal. Please use {GetHelp} to request attachments.] - Message to display to the portal user when attachments are not available because the scan document path server is unavailable.
    /// </summary>
    public class PortalAttachmentAccessDeniedMessage : AConfigSettingString
    {
        /// <summary>
        /// Used when the scan document path server cannot be reached; {GetHelp} is a placeholder
        /// that gets replaced.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Attachments for this exam are unavailable on the portal. Please use {GetHelp} to request attachments.] - Message to display to the portal user when attachments are not available because the scan document path server is unavailable."; } }
        public override string DefaultValue { get { return "Attachments for this exam are unavailable on the portal. Please use {GetHelp} to request attachments."; } }
    }
}
