/*
 * Defines a string user setting naming the colour of transcriptionist-entered text; default
 * "DarkGreen".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorMTTextColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of text entered by the transcriptionist."; } }
        public override string DefaultValue { get { return "DarkGreen"; } }
    }
}
