/*
 * Defines a string user setting naming the colour of hidden report text; default "Gray".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorHiddenTextColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of hidden report text."; } }
        public override string DefaultValue { get { return "Gray"; } }
    }
}
