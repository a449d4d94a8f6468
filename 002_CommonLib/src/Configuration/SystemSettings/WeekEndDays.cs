/*
 * Holds a comma separated list of weekend day numbers; the default 0,6 means Sunday and Saturday.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WeekEndDays : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String [0=Sunday|1=Monday|…|6=Saturday], Default=[0,6] - Comma separated list of the days of the normal weekend.";
            }
        }

        public override string DefaultValue
        {
            get { return @"0,6"; }
        }
    }
}
