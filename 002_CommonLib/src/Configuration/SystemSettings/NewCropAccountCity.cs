/*
 * Defines a string setting for the city of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountCity : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account City.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, like the other account address parts in this group.
                return string.Empty;
            }
        }
    }
}
