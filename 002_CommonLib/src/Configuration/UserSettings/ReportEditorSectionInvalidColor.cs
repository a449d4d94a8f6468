/*
 * Defines a string user setting naming the colour of a report section that is not valid.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorSectionInvalidColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of a report section that is not valid."; } }
        public override string DefaultValue { get { return "Red"; } }
    }
}
