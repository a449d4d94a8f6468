/*
 * Boolean user setting, false by default, that decides whether a beep sounds when recording stops.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class BeepOnRecordStop : AConfigSettingBool
    {
        public override string Description { get { return "When True, a beep sounds when recording stops."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
