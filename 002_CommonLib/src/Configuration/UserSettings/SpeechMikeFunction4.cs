/*
 * Declares a string user setting naming the event of SpeechMike function button 4,
 * "SendNothingEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeFunction4 : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike function 4 button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
