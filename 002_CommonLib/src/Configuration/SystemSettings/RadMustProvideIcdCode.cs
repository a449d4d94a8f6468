/*
 * Requires Radiologists to give a diagnosis ICD code before signing, when true; the boolean
 * defaults to false, so signing needs no code.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RadMustProvideIcdCode : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, Radiologists must provide diagnosis ICD code prior to signing.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
