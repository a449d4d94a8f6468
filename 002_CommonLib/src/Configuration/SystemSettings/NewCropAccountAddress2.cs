/*
 * Defines a string setting for the second address line of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountAddress2 : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Address line 2.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
