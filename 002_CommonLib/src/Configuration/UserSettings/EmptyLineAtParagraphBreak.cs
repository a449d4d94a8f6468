/*
 * Defines a boolean user setting that controls inserting an empty line at paragraph breaks;
 * default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class EmptyLineAtParagraphBreak : AConfigSettingBool
    {
        public override string Description { get { return "When True, an empty line is inserted at a paragraph break."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
