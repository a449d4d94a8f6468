/*
 * Declares a boolean user setting, on by default, for keeping unsaved report text so it can be
 * recovered.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseReportRecovery : AConfigSettingBool
    {
        public override string Description { get { return "When True, unsaved report text is kept for recovery."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
