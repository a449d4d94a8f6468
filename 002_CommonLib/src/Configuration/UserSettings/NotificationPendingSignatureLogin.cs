/*
 * Defines a boolean user setting that controls notifying reports pending signature at login;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationPendingSignatureLogin : AConfigSettingBool
    {
        public override string Description { get { return "When True, reports pending signature are notified at login."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
