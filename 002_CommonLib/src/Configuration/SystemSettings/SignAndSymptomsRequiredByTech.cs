/*
 * Requires Signs And Symptoms before a study is Completed, when true and the Technologist Perform
 * workflow is in use; the boolean defaults to false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class SignAndSymptomsRequiredByTech : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, and the Technologist Perform workflow is in use, Signs And Symptoms are required to Complete a study.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
