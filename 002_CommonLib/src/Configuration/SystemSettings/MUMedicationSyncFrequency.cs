/*
 * Defines an integer setting, in minutes, for how often medication data syncs automatically while
 * medications are displayed.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedicationSyncFrequency : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Minutes as Integer, Set to [-1] to disable, Default=[-1] - Frequency at which an auto sync of medication will occur when meds are " +
                    "displayed.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // A negative default is used here, unlike the other interval settings in this
                // group, which default to positive values.
                return -1;
            }
        }
    }
}
