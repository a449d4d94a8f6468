/*
 * Declares a boolean user setting, off by default, for signing reports tentatively.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class TentativeSigning : AConfigSettingBool
    {
        public override string Description { get { return "When True, reports are signed tentatively."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
