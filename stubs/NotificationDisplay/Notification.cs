// Stands in for the dictation desktop's notification display (DesktopDictation.NotificationDisplay):
// the capture dialogs set the display that the desktop's notices would go to
// (Notification.NotificationDisplay); nothing in the program raises a notice, so the display shows
// nothing.
namespace DesktopDictation.NotificationDisplay
{
    public class DefaultNotificationDisplay
    {
    }

    public static class Notification
    {
        public static DefaultNotificationDisplay NotificationDisplay { get; set; }
    }
}
