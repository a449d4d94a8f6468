/*
 * Defines a string setting for the phone number of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountPhoneNumber : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Phone Number.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. Holding it as text keeps separators and leading zeros.
                return string.Empty;
            }
        }
    }
}
