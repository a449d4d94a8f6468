/*
 * A per-user integer setting holding the provider key used by default for new Portal orders; the
 * default, Int32.MinValue, is -2147483648, which cannot be mistaken for an ordinary key.
 */
using System;
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultOrderingProvider : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Default Provider key to use when creating a new order from the Portal.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return Int32.MinValue;
            }
        }
    }
}
