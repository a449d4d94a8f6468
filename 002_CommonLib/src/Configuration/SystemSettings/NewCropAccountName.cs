/*
 * Defines a string setting for the display name of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountName : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Name.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it is separate from the partner name in
                // NewCropPartnerName.
                return string.Empty;
            }
        }
    }
}
