/*
 * Defines a string user setting holding the event name for the handheld microphone's fast forward
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIIFastForward : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II fast forward button."; } }
        public override string DefaultValue { get { return "SendFastForwardEvent"; } }
    }
}
