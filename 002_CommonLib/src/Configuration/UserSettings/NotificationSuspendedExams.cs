/*
 * Defines a boolean user setting that controls notifications for suspended exams; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NotificationSuspendedExams : AConfigSettingBool
    {
        public override string Description { get { return "When True, a notification is shown for suspended exams."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
