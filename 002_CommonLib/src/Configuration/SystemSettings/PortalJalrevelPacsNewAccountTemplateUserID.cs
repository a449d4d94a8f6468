/*
 * A string setting holding the PACS user ID used as a template when PACS accounts are created for
 * Portal users; it defaults to an empty string.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalJalrevelPacsNewAccountTemplateUserID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - PACS user ID to be used as a template when creating PACS accounts for users on the Portal.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "";
            }
        }
    }
}
