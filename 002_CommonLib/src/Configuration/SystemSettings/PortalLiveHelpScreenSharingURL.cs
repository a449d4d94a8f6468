namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=URL as String, Default=Blank - Download URL to use for Portal Live Help e.g. TeamViewer app download.
    /// </summary>
    public class PortalLiveHelpScreenSharingURL : AConfigSettingString
    {
        /// <summary>
        /// Download link offered for Portal Live Help; empty means no link is configured.
        /// </summary>
        public override string Description { get { return "Value=URL as String, Default=Blank - Download URL to use for Portal Live Help e.g. TeamViewer app download."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
