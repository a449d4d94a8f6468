/*
 * An integer setting for how many hours a SAML token stays valid; the default of 24 keeps a token
 * valid for one day.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class SAMLLifePeriod : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "(value = int) how many of the hours the SAML token is valid for.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 24;
            }
        }
    }
}
