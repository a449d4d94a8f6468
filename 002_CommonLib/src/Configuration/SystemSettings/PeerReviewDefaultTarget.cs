/*
 * A decimal setting holding the default Peer Review target percentage; it defaults to 0.00m, which
 * means no target until one is set.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PeerReviewDefaultTarget : AConfigSettingDecimal
    {
        public override string Description
        {
            get
            {
                return "Value=Decimal, Default=[0.00] - The default target percentage for Peer Review.";
            }
        }

        public override decimal DefaultValue
        {
            get
            {
                return 0.00m;
            }
        }
    }
}
