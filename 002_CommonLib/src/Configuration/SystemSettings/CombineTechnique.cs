/*
 * A boolean setting, false by default, that per its description merges the techniques of linked
 * exams; the text placed between them comes from the CombineTechniqueSeparator setting.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CombineTechnique : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the exam technique of linked exams are combined. Updated in v2018.3 #20660";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
