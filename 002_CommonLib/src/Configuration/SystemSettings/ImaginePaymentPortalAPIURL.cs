/*
 * A string setting holding the payment portal URL used for API calls; it defaults to an empty
 * string until it is configured.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImaginePaymentPortalAPIURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL to the Imagine Payment Portal Integration for the API calls.";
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
