/*
 * Defines a boolean setting that makes the subscriber's date of birth required at arrival.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class RegistrationRequiresSubscriberDOB : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the subscriber's Date Of Birth is required to Arrive.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is false, so the date of birth isn't required unless this is
                // switched on.
                return false;
            }
        }
    }
}
