/*
 * Defines an integer user setting for the report content paragraph margin in pixels; default 0.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorContentParagraphMargin : AConfigSettingInt
    {
        public override string Description { get { return "Margin, in pixels, of the report content paragraphs."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
