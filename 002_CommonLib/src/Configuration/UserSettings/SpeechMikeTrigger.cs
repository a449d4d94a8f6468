/*
 * Declares a string user setting naming the SpeechMike trigger button event, "SendNothingEvent" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeTrigger : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike trigger button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
