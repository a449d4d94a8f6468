/*
 * A boolean setting, false by default, that per its description merges the exam titles of linked
 * exams; the text placed between titles comes from the CombineExamTitleSeparator setting.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CombineExamTitle : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the exam titles of linked exams are combined. Updated in v2018.3 #20660";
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
