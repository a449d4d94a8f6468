/*
 * Defines a string user setting holding the event name for foot pedal 4.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class FootPedalFunction4 : AConfigSettingString
    {
        public override string Description { get { return "Event of foot pedal 4."; } }
        public override string DefaultValue { get { return "spmcNONE"; } }
    }
}
