/*
 * Defines a string setting for the password of the external TOS integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ZotecTOSPassword : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Password for Zotec TOS integration.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it pairs with the username in ZotecTOSUser.
                return string.Empty;
            }
        }
    }
}
