/*
 * Declares a string user setting naming the SpeechMike instruction button event,
 * "SendNothingEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeInstr : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike instruction button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
