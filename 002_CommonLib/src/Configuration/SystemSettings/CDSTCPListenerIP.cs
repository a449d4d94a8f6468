/*
 * Defines a string setting for the IP address the incoming-request listener binds to; both getters
 * return constants.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSTCPListenerIP : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[127.0.0.1] - Listening IP for accepting incoming dictation requests sent from PACS.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // This is the IPv4 loopback address, so a socket bound to it accepts connections
                // only from the same machine.
                return "127.0.0.1";
            }
        }
    }
}
