/*
 * Defines a boolean user setting that controls playing a sound when a STAT exam arrives; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PlaySTATAudio : AConfigSettingBool
    {
        public override string Description { get { return "When True, a sound is played when a STAT exam arrives."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
