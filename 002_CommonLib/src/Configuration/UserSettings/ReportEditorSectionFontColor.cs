/*
 * Defines a string user setting naming the font colour of report section headers; default "Black".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorSectionFontColor : AConfigSettingString
    {
        public override string Description { get { return "Font colour of report section headers."; } }
        public override string DefaultValue { get { return "Black"; } }
    }
}
