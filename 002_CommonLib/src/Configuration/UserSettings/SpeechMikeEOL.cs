/*
 * Declares a string user setting naming the event the SpeechMike EOL button sends,
 * "SendNothingEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeEOL : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike EOL button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
