/*
 * Defines a boolean setting that makes patient weight required at scheduling, with constant
 * description and default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WeightRequiredOnSchedule : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, patient Weight is required to Schedule.";
            }
        }
        
        public override bool DefaultValue
        {
            get
            {
                // The default is false; WeightRequiredOnArrival is the separate setting for the
                // arrival step.
                return false;
            }
        }
    }
}
