/*
 * Defines a boolean user setting that controls notifications for pending biopsies; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationPendingBiopsy : AConfigSettingBool
    {
        public override string Description { get { return "When True, a notification is shown for pending biopsies."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
