/*
 * Defines an integer user setting for the report body font size; default 10.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorBodyFontSize : AConfigSettingInt
    {
        public override string Description { get { return "Font size of the report body."; } }
        public override int DefaultValue { get { return 10; } }
    }
}
