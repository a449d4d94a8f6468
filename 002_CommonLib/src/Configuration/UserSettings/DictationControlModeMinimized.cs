/*
 * Boolean user setting, false by default, that decides whether the dictation control opens
 * minimized.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlModeMinimized : AConfigSettingBool
    {
        public override string Description { get { return "When True, the dictation control opens minimized."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
