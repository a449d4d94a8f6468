/*
 * Defines a boolean user setting that controls underlining report section headers; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorSectionUnderline : AConfigSettingBool
    {
        public override string Description { get { return "When True, report section headers are underlined."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
