/*
 * Boolean user setting, false by default, that decides whether the user may sign a report at a
 * lesser signing level.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AllowSignAtLesserLevel : AConfigSettingBool
    {
        public override string Description { get { return "When True, the user may sign a report at a lesser signing level."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
