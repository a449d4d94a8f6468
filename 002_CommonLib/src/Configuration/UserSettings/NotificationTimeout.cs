/*
 * Defines an integer user setting for how many seconds a notification stays open; default 5.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationTimeout : AConfigSettingInt
    {
        public override string Description { get { return "Number of seconds a notification stays open."; } }
        public override int DefaultValue { get { return 5; } }
    }
}
