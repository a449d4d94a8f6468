/*
 * A string setting naming the issuer that authors the SAML token; the default is a fixed product
 * name.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class SAMLIssuer : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = string) the issuer which authored the SAML token";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "jalreVel RIS";
            }
        }
    }
}
