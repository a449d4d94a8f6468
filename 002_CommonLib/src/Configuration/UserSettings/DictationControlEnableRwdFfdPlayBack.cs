/*
 * Boolean user setting, false by default, that decides whether audio plays while rewinding and
 * fast forwarding.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlEnableRwdFfdPlayBack : AConfigSettingBool
    {
        public override string Description { get { return "When True, audio is played while rewinding and fast forwarding."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
