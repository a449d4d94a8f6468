/*
 * Defines a boolean setting that makes patient height required at arrival, with constant
 * description and default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class HeightRequiredOnArrival : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, patient Height is required to Arrive.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is false, so height isn't required at arrival unless this is
                // switched on.
                return false;
            }
        }
    }
}
