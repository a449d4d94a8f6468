/*
 * Defines a boolean user setting that controls opening the next report after dictation ends;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class OpenAtEndOfDictation : AConfigSettingBool
    {
        public override string Description { get { return "When True, the next report is opened at the end of a dictation."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
