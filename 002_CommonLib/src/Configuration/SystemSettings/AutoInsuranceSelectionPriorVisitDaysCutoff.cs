/*
 * An integer setting for how many days back prior visits are searched to pick default insurances;
 * the description says any value below 1, including the default -1, turns this off.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class AutoInsuranceSelectionPriorVisitDaysCutoff : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=-1 – How far back in time RIS will look for prior visit with insurances to use for the default selection. To disable this feature, assign a value less than 1. Added in #27732.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return -1;
            }
        }
    }
}
