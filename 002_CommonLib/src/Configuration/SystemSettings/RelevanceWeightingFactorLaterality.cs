/*
 * An integer weight for laterality matches in the relevance score, with 0 to disable it; the
 * default of 50 is the largest of the six default weights, half of their total of 100.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RelevanceWeightingFactorLaterality : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Set to [0] to disable, Default=[50] - When calculating a relevance score this is the weight that will be applied to the laterality matches. If all relevance weighting factors are set to zero, the relevant scores will only include the date.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 50;
            }
        }
    }
}
