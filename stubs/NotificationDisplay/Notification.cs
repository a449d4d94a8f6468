// Stands in for the dictation desktop's notification display (DesktopDictation.NotificationDisplay):
// the capture dialogs report notices through Notification, which hands them to the display set
// in Notification.NotificationDisplay. The default display writes them to the trace listeners.
using System.Diagnostics;

namespace DesktopDictation.NotificationDisplay
{
    public interface INotificationDisplay
    {
        void Display(string aTitle, string aMessage);
    }

    public class DefaultNotificationDisplay : INotificationDisplay
    {
        public void Display(string aTitle, string aMessage) { Trace.WriteLine(aTitle + ": " + aMessage); }
    }

    public static class Notification
    {
        public static INotificationDisplay NotificationDisplay { get; set; } = new DefaultNotificationDisplay();

        public static void Notify(string aTitle, string aMessage) { NotificationDisplay?.Display(aTitle, aMessage); }
    }
}
