/*
 * An integer weight for any other matching words in the relevance score, with 0 to disable it; the
 * default of 3 is the smallest of the six default weights.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RelevanceWeightingFactorOtherWords : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Set to [0] to disable, Default=[3] - When calculating a relevance score this is the weight that will be applied to any other words that happen to match. If all relevance weighting factors are set to zero, the relevant scores will only include the date.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 3;
            }
        }
    }
}
