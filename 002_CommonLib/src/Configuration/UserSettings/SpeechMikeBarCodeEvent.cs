/*
 * Declares a string user setting naming the SpeechMike barcode event, "SendNothingEvent" unless
 * the user changes it.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeBarCodeEvent : AConfigSettingString
    {
        public override string Description { get { return "Barcode event of the SpeechMike."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
