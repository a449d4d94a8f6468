/*
 * Declares a string user setting naming the event of SpeechMike function button 1,
 * "SendNothingEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeFunction1 : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike function 1 button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
