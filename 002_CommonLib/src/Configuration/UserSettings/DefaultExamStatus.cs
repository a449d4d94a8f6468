/*
 * A per-user string setting holding the default Exam Status filter; it defaults to Completed.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultExamStatus : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default filter preferences for Exam Status";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Completed";
            }
        }
    }
}
