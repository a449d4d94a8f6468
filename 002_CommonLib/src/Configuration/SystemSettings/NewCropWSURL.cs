/*
 * Defines a string setting for the web-service address of the prescribing integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropWSURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - NewCrop WS URL.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty; the page address is kept separately in
                // NewCropPrescriptionURL.
                return string.Empty;
            }
        }
    }
}
