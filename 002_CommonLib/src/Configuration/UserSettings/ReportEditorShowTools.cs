/*
 * Defines a boolean user setting that controls showing the report editor tools; default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorShowTools : AConfigSettingBool
    {
        public override string Description { get { return "When True, the report editor tools are shown."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
