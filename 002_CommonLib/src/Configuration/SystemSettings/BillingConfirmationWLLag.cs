/*
 * Defines an integer setting, measured in minutes, for how long billing codes may stay unfinalized
 * before they show on the confirmation worklist.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class BillingConfirmationWLLag : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Minutes as Integer, Default =[60] - Number of minutes lag after which billing codes that have not been finalized will display in the " +
                    "Billing Confirmation WL.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // 60 minutes is one hour. The type is int, so a lag of part of a minute can't be
                // expressed.
                return 60;
            }
        }
    }
}
