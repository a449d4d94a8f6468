/*
 * An integer setting for the oldest report, in months, that is eligible for Peer Review; the
 * default of 12 allows reports up to one year old.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PeerReviewMaximumReportAgeInMonths : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Months as Integer, Default=[12] - Defines the maximum report age for Peer Review.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 12;
            }
        }
    }
}
