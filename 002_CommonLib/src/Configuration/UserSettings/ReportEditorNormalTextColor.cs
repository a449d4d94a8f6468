/*
 * Defines a string user setting naming the colour of normal report text; default "Black".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorNormalTextColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of normal report text."; } }
        public override string DefaultValue { get { return "Black"; } }
    }
}
