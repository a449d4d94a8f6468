/*
 * Defines a string user setting naming the background colour of report sections; default "White".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorSectionBackgroundColor : AConfigSettingString
    {
        public override string Description { get { return "Background colour of report sections."; } }
        public override string DefaultValue { get { return "White"; } }
    }
}
