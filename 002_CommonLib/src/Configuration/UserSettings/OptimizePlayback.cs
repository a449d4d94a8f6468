/*
 * Defines a boolean user setting that turns optimized audio playback on; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class OptimizePlayback : AConfigSettingBool
    {
        public override string Description { get { return "When True, audio playback is optimized."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
