/*
 * Defines a string setting for the payment portal client identifier; both getters return
 * constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ImaginePaymentPortalClientID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Client ID for the Imagine Payment Portal integration.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, so a value must be stored before the portal integration
                // has a client identifier.
                return string.Empty;
            }
        }
    }
}
