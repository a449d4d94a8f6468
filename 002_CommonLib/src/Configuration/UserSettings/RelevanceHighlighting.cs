/*
 * Defines a boolean user setting that controls highlighting relevant prior studies; default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class RelevanceHighlighting : AConfigSettingBool
    {
        public override string Description { get { return "When True, relevant prior studies are highlighted."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
