/*
 * Defines an integer user setting for the font size of report section headers; default 10.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorSectionFontSize : AConfigSettingInt
    {
        public override string Description { get { return "Font size of report section headers."; } }
        public override int DefaultValue { get { return 10; } }
    }
}
