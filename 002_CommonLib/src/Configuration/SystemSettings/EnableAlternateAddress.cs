/*
 * A boolean setting, false by default, that per its description makes the patient alternate
 * address fields visible when set to true.
 */
using System;
using CommonLib.Configuration;


namespace CommonLib.Configuration.SystemSettings
{
    public class EnableAlternateAddress : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the Patient Alternate Address fields will be visible. Updated in v2018.5.1";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
