/*
 * Defines a boolean setting that, when true, has RIS try to close the PDF Viewer after the user
 * leaves the study; it defaults to true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class KillPDFViewerAfterLegacyReport : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, RIS will attempt to 'kill' or close the PDF Viewer after the user has navigated away from the study.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
