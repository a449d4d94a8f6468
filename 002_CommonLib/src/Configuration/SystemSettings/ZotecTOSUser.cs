/*
 * Defines a string setting for the username of the external TOS integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ZotecTOSUser : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Username for Zotec TOS integration.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it pairs with the password in ZotecTOSPassword.
                return string.Empty;
            }
        }
    }
}
