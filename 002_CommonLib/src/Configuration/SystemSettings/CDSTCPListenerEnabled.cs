/*
 * Defines a boolean setting that enables the TCP listener for incoming requests, with constant
 * description and default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSTCPListenerEnabled : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the TCP listener is started for incoming requests sent from PACS.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is off, so the TCP listener isn't enabled unless the stored value is
                // true.
                return false;
            }
        }
    }
}
