/*
 * Integer user setting that holds the width of the dictation control, which is 0 by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlWidth : AConfigSettingInt
    {
        public override string Description { get { return "Width of the dictation control."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
