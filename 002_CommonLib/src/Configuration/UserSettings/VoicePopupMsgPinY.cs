/*
 * Declares an integer user setting for the Y position of the pinned voice pop-up message, default
 * 0.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgPinY : AConfigSettingInt
    {
        public override string Description { get { return "Y position of the pinned voice pop-up message."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
