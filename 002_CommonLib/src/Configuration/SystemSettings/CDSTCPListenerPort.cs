/*
 * Defines an integer setting for the TCP port on which incoming dictation requests are accepted.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSTCPListenerPort : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[3000] - Listening port for accepting incoming dictation requests sent from PACS.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // Port 3000 lies inside the registered-port range 1024–49151.
                return 3000;
            }
        }
    }
}
