/*
 * Declares a string user setting naming the SpeechMike record button event,
 * "SendRecordToggleEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeRecord : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike record button."; } }
        public override string DefaultValue { get { return "SendRecordToggleEvent"; } }
    }
}
