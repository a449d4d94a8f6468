/*
 * Integer user setting giving the seconds the audio is rewound when playback starts; its default
 * is 0 seconds.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationControlAutoRewindOnPlayBackSeconds : AConfigSettingInt
    {
        public override string Description { get { return "Seconds the audio is rewound when playback starts."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
