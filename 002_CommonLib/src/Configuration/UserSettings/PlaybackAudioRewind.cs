/*
 * Defines an integer user setting for seconds of audio rewound before playback; default 0.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PlaybackAudioRewind : AConfigSettingInt
    {
        public override string Description { get { return "Seconds the audio is rewound before playback."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
