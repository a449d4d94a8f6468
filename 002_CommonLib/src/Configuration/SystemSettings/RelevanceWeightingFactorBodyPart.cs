/*
 * An integer weight for body part matches outside keyword matching in the relevance score, with 0
 * to disable it. The six default weights, 20+4+15+50+8+3, add up to 100.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RelevanceWeightingFactorBodyPart : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Set to [0] to disable, Default=[20] - When calculating a relevance score this is the weight that will be applied to the body part matches (that are not part of the keyword matching). If all relevance weighting factors are set to zero, the relevant scores will only include the date.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 20;
            }
        }
    }
}
