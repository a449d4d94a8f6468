/*
 * Defines a string user setting naming the colour of interactively recognized text; default
 * "Blue".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorInteractiveTextColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of interactively recognized text."; } }
        public override string DefaultValue { get { return "Blue"; } }
    }
}
