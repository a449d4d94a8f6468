/*
 * Defines a string setting for the prescribing page address of the integration.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class NewCropPrescriptionURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - NewCrop Prescription URL.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty; the web-service address is kept separately in
                // NewCropWSURL.
                return string.Empty;
            }
        }
    }
}
