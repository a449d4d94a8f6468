/*
 * Defines a boolean user setting that turns another dictation microphone device on; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class EnableSpeechMike : AConfigSettingBool
    {
        public override string Description { get { return "When True, the SpeechMike is used."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
