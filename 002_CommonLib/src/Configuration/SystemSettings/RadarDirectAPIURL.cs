/*
 * Holds the base URL used for direct messaging; its default shares the host of the RadarAPIURL
 * default but has a different final path segment.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RadarDirectAPIURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=[https://api.myradarconnect.com/v1/] - URL for the RADAR API for direct messaging.";
            }
        }

        public override string DefaultValue
        {
            get { return @"https://api.myradarconnect.com/v1/"; }
        }
    }
}
