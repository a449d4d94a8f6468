/*
 * A comma-separated string setting that lists the payment type codes a credit card transaction may
 * return; the default holds two codes, Credit and CreditCard, which become two entries when split
 * on the comma.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImagineCreditCardPaymentTypeStrings : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String, Default=[Credit,CreditCard] - Comma separated list of ImaginePay payment type codes that may be returned from an ImaginePay \"CreditCard\" payment transaction. Added in v3.2021.11.22 #31057";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Credit,CreditCard";
            }
        }
    }
}
