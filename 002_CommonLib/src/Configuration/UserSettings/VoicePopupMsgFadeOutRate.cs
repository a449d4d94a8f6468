/*
 * Declares an integer user setting for the fade-out rate of the voice pop-up message, 10 by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgFadeOutRate : AConfigSettingInt
    {
        public override string Description { get { return "Fade-out rate of the voice pop-up message."; } }
        public override int DefaultValue { get { return 10; } }
    }
}
