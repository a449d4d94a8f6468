/*
 * Defines a boolean setting that shows or hides the CCDA button on the MU tab.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class MUShowCCDAButton : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, the CCDA button is displayed in MU tab.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // Along with MUShowCCRButton, this is one of only two boolean settings here that
                // default to true.
                return true;
            }
        }
    }
}
