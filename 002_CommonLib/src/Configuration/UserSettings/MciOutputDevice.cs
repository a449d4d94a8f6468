/*
 * Defines a string user setting naming the audio output device for playback; empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MciOutputDevice : AConfigSettingString
    {
        public override string Description { get { return "Name of the audio output device used for playback."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
