/*
 * A per-user string setting naming the action a split button runs by default on click; the default
 * names the miSaveAndContinue menu item.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class ButtonProtocolSaveDefaultAction : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = ?) Determines what action will be perform by default on button click for Split Buttons.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "miSaveAndContinue";
            }
        }
    }
}
