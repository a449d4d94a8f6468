/*
 * Defines a string setting for the password of the prescribing integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropPassword : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Password.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and the value is held as plain text in this setting type.
                return string.Empty;
            }
        }
    }
}
