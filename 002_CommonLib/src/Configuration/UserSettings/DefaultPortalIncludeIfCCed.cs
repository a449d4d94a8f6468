/*
 * Boolean user setting, false by default, that decides whether the portal includes exams the user
 * is CC'ed on.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalIncludeIfCCed : AConfigSettingBool
    {
        public override string Description { get { return "When True, the portal includes exams the user is CC'ed on."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
