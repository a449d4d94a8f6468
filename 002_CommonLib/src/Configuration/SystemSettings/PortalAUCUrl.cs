/*
 * Defines a string setting for the address of an external AUC tool that is launched without
 * integration; both getters return constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class PortalAUCUrl : AConfigSettingString
    {
        /// <summary>
        /// Updated v2018.5.2 #25993
        /// </summary>
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL to launch an external non-integrated AUC mechanism. Updated in v2018.5.2 #25993";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, so there is no launch target until an address is
                // configured.
                return string.Empty;
            }
        }
    }
}
