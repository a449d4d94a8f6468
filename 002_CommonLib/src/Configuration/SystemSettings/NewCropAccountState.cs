/*
 * Defines a string setting for the state of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountState : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account State.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it is stored as free text.
                return string.Empty;
            }
        }
    }
}
