/*
 * Defines a string setting for the base address of the health-topic lookup service; both getters
 * return constants.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedlinePlusConnectBaseUrl : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=[https://apps.nlm.nih.gov/medlineplus/services/mpconnect_service.cfm] - MedlinePlus Connect Base URL.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is an absolute HTTPS address; the search-specification settings hold
                // the query fragments separately.
                return @"https://apps.nlm.nih.gov/medlineplus/services/mpconnect_service.cfm";
            }
        }
    }
}
