/*
 * Boolean user setting, false by default, that decides whether the RIS comes back to the front
 * after a dictation control action.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlReturnToRisAfterAction : AConfigSettingBool
    {
        public override string Description { get { return "When True, the RIS is brought back to the front after a dictation control action."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
