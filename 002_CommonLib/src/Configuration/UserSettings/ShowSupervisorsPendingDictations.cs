/*
 * Declares a boolean user setting, off by default, for showing the supervisor's pending dictations
 * to the user.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowSupervisorsPendingDictations : AConfigSettingBool
    {
        public override string Description { get { return "When True, the supervisor's pending dictations are shown."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
