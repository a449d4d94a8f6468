/*
 * A string setting holding the thumbprint of the certificate that signs the SAML document; the
 * certificate must be installed on the server, and the default is an empty string.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class SAMLCertificateThumbprint : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = string) The thumbprint identifying the certificate to be used to sign the SAML document. Must be installed on the server.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "";
            }
        }
    }
}
