/*
 * Defines a string user setting naming the report body background colour; default "White".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorBodyBackgroundColor : AConfigSettingString
    {
        public override string Description { get { return "Background colour of the report body."; } }
        public override string DefaultValue { get { return "White"; } }
    }
}
