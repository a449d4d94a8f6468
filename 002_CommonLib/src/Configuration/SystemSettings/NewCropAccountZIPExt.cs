/*
 * Defines a string setting for the postal code extension of the external prescribing account.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropAccountZIPExt : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=Blank - NewCrop Account Zip Ext.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // Held as text, so an extension such as 0042 keeps its leading zeros.
                return string.Empty;
            }
        }
    }
}
