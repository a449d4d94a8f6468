/*
 * Defines an integer setting, in days, for the time window shown on the lab-work-needed worklist.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class LabWorklistWindowInDays : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[14] - Number of days to show on the LabWork Needed Worklist.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // 14 days is two weeks, the same as the MaxExamSearchTimeSpan default.
                return 14;
            }
        }
    }
}
