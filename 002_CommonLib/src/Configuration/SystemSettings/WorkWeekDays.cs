/*
 * Holds a comma separated list of work week day numbers; the default 1,2,3,4,5 is Monday to
 * Friday, the days left out of the WeekEndDays default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WorkWeekDays : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String [0=Sunday|1=Monday|…|6=Saturday], Default=[1,2,3,4,5] - Comma separated list of the days of the normal work week.";
            }
        }

        public override string DefaultValue
        {
            get { return @"1,2,3,4,5"; }
        }
    }
}
