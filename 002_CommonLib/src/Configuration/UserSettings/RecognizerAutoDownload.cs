/*
 * Defines a boolean user setting that controls downloading the speech recognizer automatically;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class RecognizerAutoDownload : AConfigSettingBool
    {
        public override string Description { get { return "When True, the speech recognizer is downloaded automatically."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
