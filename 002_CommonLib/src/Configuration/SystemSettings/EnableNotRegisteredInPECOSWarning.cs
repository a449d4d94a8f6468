using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// System setting for the "warn when referring physician not in PECOS and patient has Medicare Covered Insurance" setting. #26024
    /// </summary>
    public class EnableNotRegisteredInPECOSWarning : AConfigSettingBool
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The warning applies only when both conditions hold: the referring physician is
                // not in PECOS and the patient is on Medicare.
                return "Value=Boolean, Default=[False] - When True, the system will warn the scheduler if the referring physician is not in PECOS and the patient is using Medicare.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override bool DefaultValue
        {
            get
            {
                // False keeps the scheduler warning off until an administrator opts in.
                return false;
            }
        }

    }
}
