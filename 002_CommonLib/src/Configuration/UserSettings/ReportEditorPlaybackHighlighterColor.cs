/*
 * Defines a string user setting naming the colour that highlights text being played back; default
 * "Yellow".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorPlaybackHighlighterColor : AConfigSettingString
    {
        public override string Description { get { return "Colour that highlights the text being played back."; } }
        public override string DefaultValue { get { return "Yellow"; } }
    }
}
