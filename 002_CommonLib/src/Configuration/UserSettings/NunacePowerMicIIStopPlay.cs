/*
 * Defines a string user setting holding the event name for the handheld microphone's stop/play
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIIStopPlay : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II stop/play button."; } }
        public override string DefaultValue { get { return "SendPlayToggleEvent"; } }
    }
}
