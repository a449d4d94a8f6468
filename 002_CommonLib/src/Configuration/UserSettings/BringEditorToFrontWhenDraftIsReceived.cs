/*
 * Boolean user setting, false by default, that decides whether the report editor comes to the
 * front when a draft is received.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class BringEditorToFrontWhenDraftIsReceived : AConfigSettingBool
    {
        public override string Description { get { return "When True, the report editor is brought to the front when a draft is received."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
