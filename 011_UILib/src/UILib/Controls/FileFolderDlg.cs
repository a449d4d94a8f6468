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
            if (!System.IO.Directory.Exists(filePath)) {
                // A path that is not an existing folder, such as a picked or typed file name, is
                // reduced to its containing directory; a folder is stored as is.
                filePath = System.IO.Path.GetDirectoryName(filePath);
            }

            SelectedPath = filePath;
        }
    }
}
