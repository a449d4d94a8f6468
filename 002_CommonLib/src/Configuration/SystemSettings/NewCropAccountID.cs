/*
 * Defines a string setting for the account identifier of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - NewCrop AccountID.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, and it is separate from the site ID kept in
                // NewCropAccountSiteID.
                return string.Empty;
            }
        }
    }
}
