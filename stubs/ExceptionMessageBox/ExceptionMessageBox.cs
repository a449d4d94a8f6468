// Stands in for the SQL Server ExceptionMessageBox (Microsoft.SqlServer.MessageBox): a dialog that
// shows an exception with its inner exceptions and can copy the text to the clipboard.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.SqlServer.MessageBox
{
    public delegate void CopyToClipboardEventHandler(object sender, CopyToClipboardEventArgs e);

    public class CopyToClipboardEventArgs : EventArgs
    {
        public CopyToClipboardEventArgs(string clipboardText)
        {
            ClipboardText = clipboardText;
        }

        /// <summary>The text about to be copied.</summary>
        public string ClipboardText { get; }

        /// <summary>Set by a handler that did the copying itself.</summary>
        public bool EventHandled { get; set; }
    }

    public class ExceptionMessageBox
    {
        /// <summary>The exception shown; its inner exceptions follow it.</summary>
        public Exception Message { get; set; }

        public event CopyToClipboardEventHandler OnCopyToClipboard;

        /// <summary>
        /// The messages of the exception and its inner exceptions, then the stack trace.
        /// </summary>
        public string GetText()
        {
            StringBuilder wText = new StringBuilder();
            for (Exception e = Message; e != null; e = e.InnerException)
                wText.AppendLine(e.GetType().FullName + ": " + e.Message);
            if (Message != null)
                wText.AppendLine().AppendLine(Message.StackTrace);
            return wText.ToString();
        }

        public DialogResult Show(IWin32Window owner)
        {
            using (Form wForm = new Form { Text = Application.ProductName, Width = 600, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox wBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = GetText() };
                FlowLayoutPanel wButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
                Button wOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button wCopy = new Button { Text = "Copy" };
                wCopy.Click += (s, e) => CopyToClipboard();
                wButtons.Controls.Add(wOk);
                wButtons.Controls.Add(wCopy);
                wForm.Controls.Add(wBox);
                wForm.Controls.Add(wButtons);
                wForm.AcceptButton = wOk;
                return wForm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Offers the text to the OnCopyToClipboard handlers, and copies it when none handled it.
        /// </summary>
        public void CopyToClipboard()
        {
            CopyToClipboardEventArgs wArgs = new CopyToClipboardEventArgs(GetText());
            OnCopyToClipboard?.Invoke(this, wArgs);
            if (!wArgs.EventHandled)
                Clipboard.SetText(wArgs.ClipboardText);
        }
    }
}
