/*
 * Declares a string user setting naming the border colour of the voice pop-up message, "Black" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgBorderColor : AConfigSettingString
    {
        public override string Description { get { return "Border colour of the voice pop-up message."; } }
        public override string DefaultValue { get { return "Black"; } }
    }
}
