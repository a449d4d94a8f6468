/*
 * Defines a string setting that holds a one-letter flag for hiding fields not needed by radiology.
 */
using CommonLib.Security;
using System;
using System.Reflection.Emit;

namespace CommonLib.Configuration.SystemSettings
{
    public class MUDisableFields : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Set to [N] to disable, Default=[Y] - Disables MU fields not required by radiology.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The flag is stored as text through AConfigSettingString, so callers compare it
                // against letters rather than a bool.
                return "Y";
            }
        }
    }
}
