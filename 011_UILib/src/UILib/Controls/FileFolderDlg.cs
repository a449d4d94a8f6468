using FileDialogExtenders;

namespace UILib.Controls {
    public class FileFolderDlg : FileDialogControlBase {
        /// <summary>
        /// Starts empty until the first location change.
        /// </summary>
        public string SelectedPath = "";
        public FileFolderDlg() {
            EventFolderNameChanged += new PathChangedEventHandler(FileFolderDlg_EventFolderNameChanged);
        }

        void FileFolderDlg_EventFolderNameChanged(System.Windows.Forms.IWin32Window sender, string filePath) {
            if (!System.IO.File.Exists(filePath)) {
                // A path that is not an existing file is taken to be a folder, so its parent
                // directory is stored, letting a folder be chosen.
                filePath = System.IO.Path.GetDirectoryName(filePath);
            }

            SelectedPath = filePath;
        }
    }
}
