/*
 * A per-user boolean setting, true by default, that uses the default color mode for the Selected
 * Digital Form Answers pane; setting it to false uses the set colors instead.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseDefaultSelectedDigitalFormAnswersColors : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Identifies if the default color mode should be used for the Selected Digital Form Answers data pane.  False to use the set colors instead.";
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
