/*
 * Defines a boolean user setting that controls selecting the current study when patient history
 * opens; default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SelectCurrentStudyInitially : AConfigSettingBool
    {
        public override string Description { get { return "When True, the current study is selected when the patient history opens."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
