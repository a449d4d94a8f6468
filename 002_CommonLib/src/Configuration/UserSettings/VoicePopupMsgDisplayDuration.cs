/*
 * Declares an integer user setting, 3 by default, for how many seconds the voice pop-up message
 * stays shown.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgDisplayDuration : AConfigSettingInt
    {
        public override string Description { get { return "Seconds the voice pop-up message is shown."; } }
        public override int DefaultValue { get { return 3; } }
    }
}
