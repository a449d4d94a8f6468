/*
 * A per-user string setting naming the page a user lands on at first login to the UM Portal; it
 * defaults to Orders.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultUMPortalLandingPage : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default Home page a user will be directed to on first initial login for UM Portal.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Orders";
            }
        }
    }
}
