/*
 * A per-user boolean setting, true by default, that uses the default color mode for the Report
 * Assistant pane; setting it to false uses the set colors instead.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseDefaultReportAssistantColors : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Identifies if the default color mode should be used for the Report Assistant data pane.  False to use the set colors instead.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return true;
            }
        }
    }
}
