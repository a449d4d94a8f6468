/*
 * Defines an integer setting, in whole dollars, that caps a single payment.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxPaymentAmount : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[6000] - Maximum $ amount that can be paid in a single payment.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // The default is 6000, and being an int it holds whole dollars only, with no
                // cents.
                return 6000;
            }
        }
    }
}
