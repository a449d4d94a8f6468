/*
 * Defines an integer setting, in whole dollars, for how far a payment may exceed the amount to
 * collect.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxPaymentAboveAmountToCollect : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[999] - Maximum $ above the amount to collect that will be allowed.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // For example, with 100 to collect, a payment of up to 100 + 999 = 1099 stays
                // within this margin.
                return 999;
            }
        }
    }
}
