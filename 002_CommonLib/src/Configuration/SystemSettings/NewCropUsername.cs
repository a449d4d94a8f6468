/*
 * Defines a string setting for the username of the prescribing integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropUsername : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop UserName.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it pairs with the password in NewCropPassword.
                return string.Empty;
            }
        }
    }
}
