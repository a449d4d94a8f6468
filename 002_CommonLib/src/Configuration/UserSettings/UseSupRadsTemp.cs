/*
 * Declares a boolean user setting, off by default, for using the supervising radiologist's
 * templates.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseSupRadsTemp : AConfigSettingBool
    {
        public override string Description { get { return "When True, the supervising radiologist's templates are used."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
