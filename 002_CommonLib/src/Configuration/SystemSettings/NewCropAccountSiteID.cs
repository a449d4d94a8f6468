/*
 * Defines a string setting for the site identifier of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountSiteID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop Account Site ID.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it is kept apart from the account ID setting.
                return string.Empty;
            }
        }
    }
}
