/*
 * Holds the base URL of an external API as a string setting; the default is a fixed https address
 * ending in a trailing slash.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RadarAPIURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=[https://api.myradarconnect.com/api/] - URL for the RADAR API.";
            }
        }

        public override string DefaultValue
        {
            get { return @"https://api.myradarconnect.com/api/"; }
        }
    }
}
