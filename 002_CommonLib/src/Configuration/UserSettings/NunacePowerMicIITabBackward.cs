/*
 * Defines a string user setting holding the event name for the handheld microphone's tab backward
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIITabBackward : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II tab backward button."; } }
        public override string DefaultValue { get { return "SendPreviousFieldEvent"; } }
    }
}
