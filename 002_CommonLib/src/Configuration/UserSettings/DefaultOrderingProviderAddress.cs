/*
 * A per-user integer setting holding the provider address key used by default for new Portal
 * orders; the default is Int32.MinValue, which is -2147483648.
 */
using System;
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultOrderingProviderAddress : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Default Provider address key to use when creating a new order from the Portal.";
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
