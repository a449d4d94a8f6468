/*
 * Defines a boolean user setting that controls inserting recognized text at the current caret
 * location; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class InsertTextAtCurrentCaretLocation : AConfigSettingBool
    {
        public override string Description { get { return "When True, recognized text is inserted at the current caret location."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
