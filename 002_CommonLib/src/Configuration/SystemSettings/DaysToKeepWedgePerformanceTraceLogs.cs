/*
 * An integer setting that tells the nightly cleanup job the age in days at which wedge inbound or
 * outbound performance log entries are removed; the default is 3 days.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DaysToKeepWedgePerformanceTraceLogs : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[3] - Tells the nightly cleanup job how many days old a wedge inbound or outbound performance log entry must be before removing it.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 3;
            }
        }
    }
}
