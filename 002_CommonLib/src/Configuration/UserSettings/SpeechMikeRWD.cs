/*
 * Declares a string user setting naming the SpeechMike rewind button event, "SendRewindEvent" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeRWD : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike rewind button."; } }
        public override string DefaultValue { get { return "SendRewindEvent"; } }
    }
}
