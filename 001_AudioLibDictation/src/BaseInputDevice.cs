/*
 * Declares a Windows Forms user control with no members of its own.
 */
namespace AudioLib.Dictation
{
    public class BaseInputDevice : System.Windows.Forms.UserControl
    {
    }
}
