/*
 * String user setting that holds the screen location of the dictation control; its default is an
 * empty string.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlLocation : AConfigSettingString
    {
        public override string Description { get { return "Screen location of the dictation control."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
