/*
 * Defines a boolean user setting that controls inserting templates with their field markers;
 * default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class InsertTemplateWithMarkers : AConfigSettingBool
    {
        public override string Description { get { return "When True, templates are inserted with their field markers."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
