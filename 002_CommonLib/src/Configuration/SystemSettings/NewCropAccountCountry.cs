/*
 * Defines a string setting for the country of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountCountry : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Country.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and the value is stored as free text with no code list.
                return string.Empty;
            }
        }
    }
}
