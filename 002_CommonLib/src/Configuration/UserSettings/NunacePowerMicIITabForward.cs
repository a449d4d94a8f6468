/*
 * Defines a string user setting holding the event name for the handheld microphone's tab forward
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIITabForward : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II tab forward button."; } }
        public override string DefaultValue { get { return "SendNextFieldEvent"; } }
    }
}
