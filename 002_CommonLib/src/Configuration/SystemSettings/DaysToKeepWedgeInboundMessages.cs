/*
 * An integer setting that tells the nightly cleanup job the age in days at which wedge inbound
 * message log entries are removed; the default of 7 keeps one week.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DaysToKeepWedgeInboundMessages : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[7] - Tells the nightly cleanup job how many days old a wedge inbound message log entry must be before removing it.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 7;
            }
        }
    }
}
