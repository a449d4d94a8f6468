/*
 * Boolean user setting, false by default, that decides whether a double click maximizes an
 * attachment.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DoubleClickToMaxAttachments : AConfigSettingBool
    {
        public override string Description { get { return "When True, a double click maximizes an attachment."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
