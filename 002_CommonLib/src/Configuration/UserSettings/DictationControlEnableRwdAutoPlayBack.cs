/*
 * Boolean user setting, false by default, that decides whether playback resumes after a rewind.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlEnableRwdAutoPlayBack : AConfigSettingBool
    {
        public override string Description { get { return "When True, playback resumes after a rewind."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
