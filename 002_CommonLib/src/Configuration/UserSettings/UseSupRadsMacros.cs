/*
 * Declares a boolean user setting, off by default, for using the supervising radiologist's macros.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseSupRadsMacros : AConfigSettingBool
    {
        public override string Description { get { return "When True, the supervising radiologist's macros are used."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
