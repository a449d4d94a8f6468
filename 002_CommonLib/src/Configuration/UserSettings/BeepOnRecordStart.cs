/*
 * Boolean user setting, false by default, that decides whether a beep sounds when recording
 * starts.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class BeepOnRecordStart : AConfigSettingBool
    {
        public override string Description { get { return "When True, a beep sounds when recording starts."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
