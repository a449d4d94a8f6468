/*
 * A string setting holding the URL of the integration web service used to retrieve a patient's
 * balance; it defaults to an empty string until it is configured.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImagineIntegrationURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL for the Imagine Integration WS, which is used for retrieving the patient's balance.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "";
            }
        }
    }
}
