/*
 * Defines a boolean setting that makes patient weight required at arrival, with constant
 * description and default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class WeightRequiredOnArrival : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, patient Weight is required to Arrive.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is false, so weight isn't required at arrival unless this is
                // enabled.
                return false;
            }
        }
    }
}
