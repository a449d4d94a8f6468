/*
 * Defines a boolean user setting that controls preventing edits to report section headers; default
 * true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ProtectSectionHeaders : AConfigSettingBool
    {
        public override string Description { get { return "When True, report section headers cannot be edited."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
