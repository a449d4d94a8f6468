/*
 * Defines a boolean user setting that controls keeping the cursor visible while the report editor
 * lacks focus; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorShowOutOfFocusCursor : AConfigSettingBool
    {
        public override string Description { get { return "When True, the cursor stays visible while the report editor is out of focus."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
