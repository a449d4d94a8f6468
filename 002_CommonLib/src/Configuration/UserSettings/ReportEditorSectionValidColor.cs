/*
 * Defines a string user setting naming the colour of a valid report section; default "Green".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorSectionValidColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of a report section that is valid."; } }
        public override string DefaultValue { get { return "Green"; } }
    }
}
