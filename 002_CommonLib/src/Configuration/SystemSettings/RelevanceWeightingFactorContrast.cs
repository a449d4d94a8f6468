/*
 * An integer weight for the contrast part of a procedure description, such as W or Wo, in the
 * relevance score, with 0 to disable it. With every weight at zero, the score uses only the date.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RelevanceWeightingFactorContrast : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Set to [0] to disable, Default=[4] - When calculating a relevance score this is the weight that will be applied to the contrast part of the procedure (i.e. the W or Wo text in the procedure description). If all relevance weighting factors are set to zero, the relevant scores will only include the date.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 4;
            }
        }
    }
}
