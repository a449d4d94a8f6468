/*
 * A per-user string setting holding the site group selected at login; it defaults to an empty
 * string until a group is selected.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PortalLoggedInSiteGroup : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "The selected site group at the time of login.";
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
