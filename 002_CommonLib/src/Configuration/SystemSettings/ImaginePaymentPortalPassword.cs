/*
 * Defines a string setting for the payment portal password; both getters return constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ImaginePaymentPortalPassword : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Password for the Imagine Payment Portal integration.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and the value is held as plain text in this setting type.
                return string.Empty;
            }
        }
    }
}
