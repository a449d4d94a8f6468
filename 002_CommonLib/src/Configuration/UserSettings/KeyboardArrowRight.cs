/*
 * Defines a string user setting holding the event name sent by the right arrow key.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class KeyboardArrowRight : AConfigSettingString
    {
        public override string Description { get { return "Event of the right arrow key."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
