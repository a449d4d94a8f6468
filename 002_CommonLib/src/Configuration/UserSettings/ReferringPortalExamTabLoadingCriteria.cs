/*
 * A per-user string setting for whether the referring portal exam view loads worklist data for the
 * active tab only or for all displayed tabs; it defaults to Active.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class ReferringPortalExamTabLoadingCriteria : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default condition on how the referring portal exam will load the wl Data for the only active tab, or all displayed tabs.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Active";
            }
        }
    }
}
