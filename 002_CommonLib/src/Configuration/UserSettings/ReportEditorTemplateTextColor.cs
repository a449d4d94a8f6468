/*
 * Defines a string user setting naming the colour of template text; default "Gray".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorTemplateTextColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of template text."; } }
        public override string DefaultValue { get { return "Gray"; } }
    }
}
