/*
 * Defines a boolean user setting that limits recording to while the button is held; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class HoldButtonToRecord : AConfigSettingBool
    {
        public override string Description { get { return "When True, recording lasts only while the record button is held."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
