/*
 * Defines a string user setting holding the event name for the left arrow key.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class KeyboardArrowLeft : AConfigSettingString
    {
        public override string Description { get { return "Event of the left arrow key."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
