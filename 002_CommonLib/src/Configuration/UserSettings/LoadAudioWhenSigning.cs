/*
 * Defines a boolean user setting that controls loading audio when a report is opened for signing;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class LoadAudioWhenSigning : AConfigSettingBool
    {
        public override string Description { get { return "When True, the audio is loaded when a report is opened for signing."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
