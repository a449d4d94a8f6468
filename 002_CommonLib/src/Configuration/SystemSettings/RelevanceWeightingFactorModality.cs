/*
 * An integer weight for modality type matches in the relevance score, with 0 to disable it; the
 * default of 8 is 8 percent of the default total of 100.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RelevanceWeightingFactorModality : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Set to [0] to disable, Default=[8] - When calculating a relevance score this is the weight that will be applied to the modality type matches. If all relevance weighting factors are set to zero, the relevant scores will only include the date.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 8;
            }
        }
    }
}
