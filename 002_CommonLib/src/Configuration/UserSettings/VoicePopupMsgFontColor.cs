/*
 * Declares a string user setting naming the font colour of the voice pop-up message, "Black" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgFontColor : AConfigSettingString
    {
        public override string Description { get { return "Font colour of the voice pop-up message."; } }
        public override string DefaultValue { get { return "Black"; } }
    }
}
