/*
 * A string setting naming the user group given to new PACS accounts created for Portal users; it
 * defaults to Radiologist.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalJalrevelPacsNewAccountUserGroup : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[Radiologist] - Default user group to use when creating an jalreVel PACS accounts for user on the Portal.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Radiologist";
            }
        }
    }
}
