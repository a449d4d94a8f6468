/*
 * Defines a string setting for the fax number of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountFAXNumber : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Fax Number.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. Holding it as text keeps formatting characters and leading
                // zeros.
                return string.Empty;
            }
        }
    }
}
