/*
 * Defines a boolean user setting that controls notifications for reports pending signature;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationPendingSignature : AConfigSettingBool
    {
        public override string Description { get { return "When True, a notification is shown for reports pending signature."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
