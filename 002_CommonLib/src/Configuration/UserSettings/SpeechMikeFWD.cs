/*
 * Declares a string user setting naming the SpeechMike fast forward button event,
 * "SendFastForwardEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeFWD : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike fast forward button."; } }
        public override string DefaultValue { get { return "SendFastForwardEvent"; } }
    }
}
