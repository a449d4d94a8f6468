/*
 * Declares a string user setting naming the event of SpeechMike function button 2,
 * "SendNothingEvent" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeFunction2 : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike function 2 button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
