/*
 * A string setting naming the domain for which the SAML token is authored; the default is a fixed
 * product name.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class SAMLDomain : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = string) the domain the SAML token is authoured for";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "jalreVel";
            }
        }
    }
}
