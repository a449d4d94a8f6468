/*
 * Boolean user setting that is true by default, so the dictation control stays on top of other
 * windows.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlAlwaysOnTop : AConfigSettingBool
    {
        public override string Description { get { return "When True, the dictation control stays on top of other windows."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
