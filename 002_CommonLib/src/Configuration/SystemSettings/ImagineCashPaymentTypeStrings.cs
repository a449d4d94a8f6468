/*
 * A comma-separated string setting that lists the payment type codes a cash transaction from the
 * payment service may return; the default list holds one code, Cash.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImagineCashPaymentTypeStrings : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String, Default=[Cash] - Comma separated list of ImaginePay payment type codes that may be returned from an ImaginePay \"Cash\" payment transaction. Added in v3.2021.11.22 #31057";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Cash";
            }
        }
    }
}
