/*
 * Declares a string user setting naming the background colour of the voice pop-up message,
 * "LightYellow" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VoicePopupMsgBackgroundColor : AConfigSettingString
    {
        public override string Description { get { return "Background colour of the voice pop-up message."; } }
        public override string DefaultValue { get { return "LightYellow"; } }
    }
}
