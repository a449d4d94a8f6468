/*
 * Names the XSL style sheet file used when a C-CDA document is formatted for display; the default
 * is a bare file name with no directory part.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CCDAStyleSheetForDisplay : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[jalreVelStylesheet.xsl] - Used for building a C-CDA for display. This is the XSL Style Sheet that formats a C-CDA into jalreVel display format.";
            }
        }

        public override string DefaultValue
        {
            get { return "jalreVelStylesheet.xsl"; }
        }
    }
}
