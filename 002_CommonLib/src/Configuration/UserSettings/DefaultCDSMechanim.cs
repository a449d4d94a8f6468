/*
 * A per-user string setting naming the CDS mechanism selected by default for CDS exams at login;
 * it defaults to an empty string.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultCDSMechanim : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default CDS Mechanism is selected for CDS Exams based on a user login.";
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
