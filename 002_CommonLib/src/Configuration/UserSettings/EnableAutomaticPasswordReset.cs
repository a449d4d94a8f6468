/*
 * A per-user boolean setting, false by default, that decides whether the user's password will
 * require a reset.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class EnableAutomaticPasswordReset : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "(value = Y/N) Determines whether if users password would require a password reset";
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
