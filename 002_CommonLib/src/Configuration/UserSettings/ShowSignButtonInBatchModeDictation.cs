/*
 * Declares a boolean user setting, off by default, for showing the sign button during batch mode
 * dictation.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowSignButtonInBatchModeDictation : AConfigSettingBool
    {
        public override string Description { get { return "When True, the sign button is shown in batch mode dictation."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
