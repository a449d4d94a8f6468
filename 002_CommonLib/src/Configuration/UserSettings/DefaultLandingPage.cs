/*
 * A per-user string setting naming the page a user lands on at first login; it defaults to Exams.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultLandingPage : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default Home page a user will be directed to on first initial login.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Exams";
            }
        }
    }
}
