/*
 * Reports whether a form's bounds lie entirely inside the working area of at least one screen,
 * with 8 pixels of slack on each side.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UILib.Helpers
{
    public static class RadFormHelper
    {
        //A different and more concrete was to know if the form is in screen
        public static bool IsOnScreen(Form form)
        {
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens)
            {
                Rectangle formRectangle = new Rectangle(form.Left, form.Top, form.Width, form.Height);
                // Growing each side by 8 pixels accepts forms whose edges sit slightly outside a
                // working area; a form split across two screens by more than that fits neither and
                // gives false.
                Rectangle screenRectangleWithTolerance = new Rectangle(screen.WorkingArea.Left - 8, screen.WorkingArea.Top - 8, screen.WorkingArea.Width + 16, screen.WorkingArea.Height + 16);
                if (screenRectangleWithTolerance.Contains(formRectangle))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
