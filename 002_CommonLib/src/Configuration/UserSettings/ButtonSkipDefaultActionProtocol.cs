/*
 * A per-user string setting naming the default action of the skip button when the user comes from
 * the protocol worklist; the default names the miSkipAndClose menu item.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class ButtonSkipDefaultActionProtocol : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = ?) Determines what action will be perform by default on button click for the skip button when coming from the protocol worklist";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "miSkipAndClose";
            }
        }
    }
}
