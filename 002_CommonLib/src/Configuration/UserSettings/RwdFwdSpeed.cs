/*
 * A per-user decimal setting for rewind and fast forward speed, where a higher value is faster;
 * the description allows 2 to 20, and the default is 5.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class RwdFwdSpeed : AConfigSettingDecimal
    {
        public override string Description
        {
            get
            {
                return "(value = 2 - 20) Increase this value to Rewind and Fast Forward faster.";
            }
        }

        public override decimal DefaultValue
        {
            get
            {
                return 5;
            }
        }
    }
}
