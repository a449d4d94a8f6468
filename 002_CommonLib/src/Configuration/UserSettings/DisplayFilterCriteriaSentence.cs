/*
 * A per-user boolean setting, true by default, that decides whether the sentence describing the
 * applied filter criteria is displayed.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DisplayFilterCriteriaSentence : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "(value = Y/N) Determines whether the now showing sentence of what filter criteria is applied will be displayed";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return true;
            }
        }
    }
}
