/*
 * A per-user integer setting for how often the Referring Portal home worklist refreshes its
 * results by default; the default is 5, and the code gives no unit.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class ReferringPortalExamAutoRefresh : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Default duration that the Referring Portal Home WL will try to refresh the results";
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
