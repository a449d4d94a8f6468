using System.Windows.Forms;

namespace FileDialogExtenders
{
    public delegate void PathChangedEventHandler(IWin32Window sender, string filePath);

    /// <summary>
    /// A control shown with a file dialog; it reports the path the user picks.
    /// </summary>
    public class FileDialogControlBase : UserControl
    {
        public event PathChangedEventHandler EventFolderNameChanged;

        /// <summary>
        /// Shows the open-file dialog and reports the picked path; returns the dialog's result.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window aOwner)
        {
            using (OpenFileDialog wDialog = new OpenFileDialog { CheckFileExists = false, ValidateNames = false })
            {
                DialogResult wResult = wDialog.ShowDialog(aOwner);
                if (wResult == DialogResult.OK)
                    EventFolderNameChanged?.Invoke(this, wDialog.FileName);
                return wResult;
            }
        }
    }
}
