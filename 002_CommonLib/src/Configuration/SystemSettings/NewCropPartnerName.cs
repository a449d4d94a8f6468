/*
 * Defines a string setting for the partner name used with the prescribing integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropPartnerName : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Partner Name.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it is separate from NewCropAccountName.
                return string.Empty;
            }
        }
    }
}
