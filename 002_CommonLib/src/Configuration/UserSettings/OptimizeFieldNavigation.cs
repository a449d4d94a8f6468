/*
 * Defines a boolean user setting that controls whether field navigation skips already filled
 * fields; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class OptimizeFieldNavigation : AConfigSettingBool
    {
        public override string Description { get { return "When True, field navigation skips fields that are already filled."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
