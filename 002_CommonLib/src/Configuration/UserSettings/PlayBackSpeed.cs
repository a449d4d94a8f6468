/*
 * Defines a decimal user setting for audio playback speed, defaulting to 1.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PlayBackSpeed : AConfigSettingDecimal
    {
        public override string Description { get { return "Audio playback speed."; } }
        public override decimal DefaultValue { get { return 1; } }
    }
}
