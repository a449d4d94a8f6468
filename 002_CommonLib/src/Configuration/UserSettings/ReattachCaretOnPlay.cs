/*
 * Defines a boolean user setting that controls reattaching the caret to the audio position on
 * play; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReattachCaretOnPlay : AConfigSettingBool
    {
        public override string Description { get { return "When True, the caret is reattached to the audio position on play."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
