/*
 * Keeps studies in Exam Done status visible on the Technologist worklist when true; the boolean
 * defaults to false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ExamDoneOnTechWL : AConfigSettingBool
    {
        public override string Description
        {
            get { return "Value=Boolean, Default=[False] - When True, studies in Exam Done status remain visible on the Technologist worklist."; }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
