/*
 * Defines a string user setting holding the event name for the microphone's rewind button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIIRewind : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II rewind button."; } }
        public override string DefaultValue { get { return "SendRewindEvent"; } }
    }
}
