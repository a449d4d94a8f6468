/*
 * Declares a string user setting naming the SpeechMike insert/overwrite button event, which
 * defaults to "SendInsertOverwriteEvent".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechMikeInsOvr : AConfigSettingString
    {
        public override string Description { get { return "Event of the SpeechMike insert/overwrite button."; } }
        public override string DefaultValue { get { return "SendInsertOverwriteEvent"; } }
    }
}
