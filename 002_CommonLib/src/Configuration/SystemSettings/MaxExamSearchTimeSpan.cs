/*
 * Defines an integer setting, in days, that caps the date span an exam search may cover.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxExamSearchTimeSpan : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[14] - Maximum time span for Exam Search.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // The default of 14 days matches LabWorklistWindowInDays.
                return 14;
            }
        }
    }
}
