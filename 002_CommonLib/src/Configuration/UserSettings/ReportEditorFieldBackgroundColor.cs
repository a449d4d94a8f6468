/*
 * Defines a string user setting naming the background colour of report fields; default
 * "LightYellow".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorFieldBackgroundColor : AConfigSettingString
    {
        public override string Description { get { return "Background colour of report fields."; } }
        public override string DefaultValue { get { return "LightYellow"; } }
    }
}
