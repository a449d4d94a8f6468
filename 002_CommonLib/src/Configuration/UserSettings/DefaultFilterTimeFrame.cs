/*
 * A per-user integer setting holding the default filter time frame for result lists; it defaults
 * to 7.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultFilterTimeFrame : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Default filter time frame for result lists";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 7;
            }
        }
    }
}
