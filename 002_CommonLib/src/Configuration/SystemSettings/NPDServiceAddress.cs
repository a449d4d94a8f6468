/*
 * Defines a string setting for the service address that overrides the one in the application
 * config.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NPDServiceAddress : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - URI to NPD Service. If blank, we will use the address in the application config. An example URI is: http://10.10.1.23/NPDService/NPDService.asmx.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // Empty is the default, which leaves the application-config address in effect.
                return string.Empty;
            }
        }
    }
}
