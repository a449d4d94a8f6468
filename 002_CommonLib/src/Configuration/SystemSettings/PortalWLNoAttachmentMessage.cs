namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Message as String - The message to display to the web portal user when there are no attachments to display from the WL attachment paperclip.
    /// </summary>
    public class PortalWLNoAttachmentMessage : AConfigSettingString
    {
        /// <summary>
        /// Shown when the WL attachment paperclip has no attachments to display.
        /// </summary>
        public override string Description { get { return "Value=Message as String - The message to display to the web portal user when there are no attachments to display from the WL attachment paperclip."; } }
        public override string DefaultValue { get { return "No attachments currently available"; } }
    }
}
