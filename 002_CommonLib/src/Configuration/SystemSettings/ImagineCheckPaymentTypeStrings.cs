/*
 * A comma-separated string setting that lists the payment type codes a check transaction may
 * return; the default holds two codes, Check and ACH, which become two entries when split on the
 * comma.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImagineCheckPaymentTypeStrings : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String, Default=[Check,ACH] - Comma separated list of ImaginePay payment type codes that may be returned from an ImaginePay \"Check\" payment transaction. Added in v3.2021.11.22 #31057";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Check,ACH";
            }
        }
    }
}
