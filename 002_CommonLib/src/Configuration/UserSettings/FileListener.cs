/*
 * Defines a boolean user setting that controls starting the file listener integration; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class FileListener : AConfigSettingBool
    {
        public override string Description { get { return "When True, the file listener integration is started."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
