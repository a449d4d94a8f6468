/*
 * Defines an integer user setting for the pending-signature count that triggers a notification;
 * default 0.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationPendingSignatureCount : AConfigSettingInt
    {
        public override string Description { get { return "Number of reports pending signature at which a notification is shown."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
