/*
 * Defines a string user setting naming the report body font colour; default "Black".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorBodyFontColor : AConfigSettingString
    {
        public override string Description { get { return "Font colour of the report body."; } }
        public override string DefaultValue { get { return "Black"; } }
    }
}
