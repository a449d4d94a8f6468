/*
 * Declares a string user setting naming the event of SpeechMike function button 3,
 * "SendNothingEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeFunction3 : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike function 3 button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
