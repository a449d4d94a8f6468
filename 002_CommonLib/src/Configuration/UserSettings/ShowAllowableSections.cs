/*
 * Defines a boolean user setting that controls showing the allowable report sections; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowAllowableSections : AConfigSettingBool
    {
        public override string Description { get { return "When True, the allowable report sections are shown."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
