/*
 * Declares an integer user setting for the X position of the pinned voice pop-up message, default
 * 0.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgPinX : AConfigSettingInt
    {
        public override string Description { get { return "X position of the pinned voice pop-up message."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
