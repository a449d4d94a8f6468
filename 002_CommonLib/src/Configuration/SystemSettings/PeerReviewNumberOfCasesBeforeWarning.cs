/*
 * An integer setting for the number of cases left to sign before a review is required at which a
 * warning appears; with the default of 5, the warning starts when five cases remain.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PeerReviewNumberOfCasesBeforeWarning : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[5] - Threshold for showing a warning when there are this many cases left to sign before a review is required.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 5;
            }
        }
    }
}
