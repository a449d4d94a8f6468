/*
 * A per-user integer setting for how often the Portal worklist refreshes its results by default;
 * the default is 5, and the code gives no unit.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultAutoRefresh : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Default duration that the Portal WL will try to refresh the results";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 5;
            }
        }
    }
}
