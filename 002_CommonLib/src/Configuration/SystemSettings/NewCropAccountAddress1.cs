/*
 * Defines a string setting for the first address line of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountAddress1 : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Address line 1.";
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
