/*
 * A per-user boolean setting, false by default, that says whether referring portal users let an
 * authorized user order or schedule on their behalf.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class AuthorizedToOrderEnabled : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "(value = Y/N) Determines whether if Refering portal users allowed authorized user to order/schedule for them";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
