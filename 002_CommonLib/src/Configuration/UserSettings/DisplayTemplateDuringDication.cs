/*
 * Boolean user setting that is true by default, so the report template is displayed during
 * dictation unless turned off.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DisplayTemplateDuringDication : AConfigSettingBool
    {
        public override string Description { get { return "When True, the report template is displayed during dictation."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
