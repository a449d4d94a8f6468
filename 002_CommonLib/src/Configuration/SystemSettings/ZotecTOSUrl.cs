/*
 * Defines a string setting for the address of the external TOS portal; both getters return
 * constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ZotecTOSUrl : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL to the Zotec TOS portal. Caution: Restart of RIS web services required.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. The description warns that web services need a restart
                // after this value changes.
                return string.Empty;
            }
        }
    }
}
