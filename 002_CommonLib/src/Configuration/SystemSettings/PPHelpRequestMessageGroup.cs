namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Message group to send Help requests to. When not defined, an email will be sent to the configured Portal's send to email address.
    /// </summary>
    public class PPHelpRequestMessageGroup : AConfigSettingString
    {
        /// <summary>
        /// While this is empty, help requests go by email to the Portal's configured send to
        /// address.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Message group to send Help requests to. When not defined, an email will be sent to the configured Portal's send to email address."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
