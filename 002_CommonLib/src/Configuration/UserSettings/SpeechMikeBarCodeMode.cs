/*
 * Declares a string user setting for the SpeechMike barcode mode, with an empty string as its
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeBarCodeMode : AConfigSettingString
    {
        public override string Description { get { return "Barcode mode of the SpeechMike."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
