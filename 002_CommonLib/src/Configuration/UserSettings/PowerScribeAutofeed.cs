/*
 * Defines a boolean user setting that controls feeding exams to the reporting application
 * automatically; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PowerScribeAutofeed : AConfigSettingBool
    {
        public override string Description { get { return "When True, exams are fed to PowerScribe automatically."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
