/*
 * Declares a string user setting naming the SpeechMike play button event, "SendPlayToggleEvent" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikePlay : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike play button."; } }
        public override string DefaultValue { get { return "SendPlayToggleEvent"; } }
    }
}
