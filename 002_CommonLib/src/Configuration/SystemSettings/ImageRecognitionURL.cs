/*
 * Holds the https URL of the image recognition API, used alongside ImageRecognitionAPIKey; the
 * string defaults to empty.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ImageRecognitionURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - The https URL required for the system to access the image recognition API";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
