/*
 * Declares a boolean user setting, off by default, that keeps the voice pop-up message at its
 * pinned position.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgPinFlag : AConfigSettingBool
    {
        public override string Description { get { return "When True, the voice pop-up message stays at its pinned position."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
