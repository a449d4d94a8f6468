/*
 * Defines a boolean user setting that controls notifications for STAT reports pending signature;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationSTATPendingSignature : AConfigSettingBool
    {
        public override string Description { get { return "When True, a notification is shown for STAT reports pending signature."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
