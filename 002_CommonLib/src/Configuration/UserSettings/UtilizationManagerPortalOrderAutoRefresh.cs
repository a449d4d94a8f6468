/*
 * A per-user integer setting for how often the Utilization Manager Portal worklist refreshes its
 * results by default; the default is 5, and the code gives no unit.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class UtilizationManagerPortalOrderAutoRefresh : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Default duration that the Utilization Manager Portal WL will try to refresh the results";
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
