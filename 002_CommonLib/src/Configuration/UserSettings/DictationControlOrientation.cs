/*
 * String user setting that holds the orientation of the dictation control, which is "Horizontal"
 * by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlOrientation : AConfigSettingString
    {
        public override string Description { get { return "Orientation of the dictation control."; } }
        public override string DefaultValue { get { return "Horizontal"; } }
    }
}
