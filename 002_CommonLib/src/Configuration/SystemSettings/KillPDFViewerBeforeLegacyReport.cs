/*
 * Defines a boolean setting that, when true, has RIS try to close the PDF Viewer before a legacy
 * report opens in a new viewer instance; default true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class KillPDFViewerBeforeLegacyReport : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, RIS will attempt to 'kill' or close the PDF Viewer before opening a legacy report in a new instance of the PDF Viewer.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
