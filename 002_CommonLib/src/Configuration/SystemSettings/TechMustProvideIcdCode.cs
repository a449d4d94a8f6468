/*
 * Defines a boolean setting by overriding the base class members: Description returns fixed help
 * text, and DefaultValue returns false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class TechMustProvideIcdCode : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value='Recommendation Code' as String [from Recommendation lookup table], Default=Blank - Recommendation code that will serve as a technical repeat recommendation.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
