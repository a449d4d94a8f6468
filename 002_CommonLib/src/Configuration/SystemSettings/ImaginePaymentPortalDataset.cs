/*
 * Defines a string setting for the payment portal dataset identifier; both getters return
 * constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ImaginePaymentPortalDataset : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Dataset ID for the Imagine Payment Portal integration.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. It is configured separately from the client ID and
                // password settings.
                return string.Empty;
            }
        }
    }
}
