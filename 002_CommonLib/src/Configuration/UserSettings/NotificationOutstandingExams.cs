/*
 * Defines a boolean user setting that controls notifications for outstanding exams; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationOutstandingExams : AConfigSettingBool
    {
        public override string Description { get { return "When True, a notification is shown for outstanding exams."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
