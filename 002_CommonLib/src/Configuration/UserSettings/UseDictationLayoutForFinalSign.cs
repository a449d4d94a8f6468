/*
 * Declares a boolean user setting, off by default, for using the dictation layout when a report is
 * finally signed.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseDictationLayoutForFinalSign : AConfigSettingBool
    {
        public override string Description { get { return "When True, the dictation layout is used for final signing."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
