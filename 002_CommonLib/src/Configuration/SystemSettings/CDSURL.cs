/*
 * Defines a string setting for the recognition server endpoint address, with fixed help text and
 * default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[https://integration.mmodal.com/cds] - URL of CDS server end point.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is an absolute HTTPS address held as a plain string rather than a
                // System.Uri.
                return "https://integration.mmodal.com/cds";
            }
        }
    }
}
