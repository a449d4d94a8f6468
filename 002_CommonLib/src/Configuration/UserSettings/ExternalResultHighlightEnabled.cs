/*
 * Defines a boolean user setting that controls whether external results are highlighted; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ExternalResultHighlightEnabled : AConfigSettingBool
    {
        public override string Description { get { return "When True, external results are highlighted."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
