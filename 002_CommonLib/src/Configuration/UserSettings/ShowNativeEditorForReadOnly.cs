/*
 * Defines a boolean user setting that controls showing read-only reports in the native editor;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowNativeEditorForReadOnly : AConfigSettingBool
    {
        public override string Description { get { return "When True, read-only reports are shown in the native editor."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
