/*
 * Lets Radiologists give a diagnosis ICD code in the Reporting screen when true; the boolean
 * defaults to false, so the option stays hidden.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RadCanProvideIcdCode : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, Radiologists may provide diagnosis ICD code in the Reporting screen.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
