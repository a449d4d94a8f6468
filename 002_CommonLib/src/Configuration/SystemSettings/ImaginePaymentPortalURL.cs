/*
 * A string setting holding the payment portal URL used to request HTML forms; it defaults to an
 * empty string until it is configured.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImaginePaymentPortalURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL to the Imagine Payment Portal Integration for requesting the HTML Forms.";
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
