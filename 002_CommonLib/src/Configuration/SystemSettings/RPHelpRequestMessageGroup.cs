namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Message group to send Help requests to. When not defined, no email will be sent.
    /// </summary>
    public class RPHelpRequestMessageGroup : AConfigSettingString
    {
        /// <summary>
        /// While this is empty, Referring Portal help requests send no email.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Message group to send Help requests to. When not defined, no email will be sent."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
