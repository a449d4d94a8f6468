/*
 * Gives the most days by which a date enabled worklist may be filtered, as an integer setting; the
 * default is 10 days.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WorklistDateRangeDays : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[10] - Maximum number of days to filter date enabled worklists by.";
            }
        }

        public override int DefaultValue
        {
            get { return 10; }
        }
    }
}
