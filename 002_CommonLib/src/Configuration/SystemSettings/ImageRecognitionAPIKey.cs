/*
 * Holds the password-like key required to access the image recognition API, as a string setting;
 * it defaults to empty, so no key is preset.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImageRecognitionAPIKey : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - This value is similar to a password and is required for the system to access the image recognition API";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
