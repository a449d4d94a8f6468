/*
 * An integer weight for relevant keyword matches in the relevance score, with 0 to disable it; the
 * default of 15 is 15 percent of the default total of 100.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RelevanceWeightingFactorKeywords : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Set to [0] to disable, Default=[15] - When calculating a relevance score this is the weight that will be applied to the relevant keyword matches. If all relevance weighting factors are set to zero, the relevant scores will only include the date.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 15;
            }
        }
    }
}
