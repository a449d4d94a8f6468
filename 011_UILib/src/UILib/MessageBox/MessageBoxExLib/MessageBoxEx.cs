/*
 * Builds and shows a modal WinForms dialog from a message, caption, font, icon and a list of named
 * buttons. AddButtons fills the button list first; Show then builds a new form from the current
 * properties, plays the icon's system sound when asked, and waits for the dialog to close. Each
 * button's click handler stores that button's name in the form's Tag and closes the form. Show
 * reads the Tag back before the form is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace UILib.MessageBox.MessageBoxExLib
{
    /// <summary>
    /// A message box whose button texts can be replaced. Show returns the name of the clicked
    /// button (a MessageBoxExButtons name), "Cancel" when the box is closed.
    /// </summary>
    public class MessageBoxEx
    {
        /// <summary>
        /// Name and shown text of each button, in the order added. AddButtons only appends, so
        /// calling it twice shows both sets of buttons.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> mButtons = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// The study the message is about, when there is one.
        /// </summary>
        public WCFClient.ServiceReference.StudyContainer mStudyContainer;

        public string Text { get; set; }
        public string Caption { get; set; }
        public Font Font { get; set; }
        public MessageBoxExIcon Icon { get; set; }
        public bool PlayAlsertSound { get; set; }
        public MessageBoxDefaultButton DefaultButton { get; set; }

        /// <summary>
        /// Adds the buttons of the standard set; a text in aTextOverrides under a button's name
        /// replaces its standard text.
        /// </summary>
        public void AddButtons(MessageBoxButtons aButtons, Hashtable aTextOverrides)
        {
            MessageBoxExButtons[] wButtons;
            switch (aButtons)
            {
                case MessageBoxButtons.OKCancel: wButtons = new[] { MessageBoxExButtons.Ok, MessageBoxExButtons.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: wButtons = new[] { MessageBoxExButtons.Abort, MessageBoxExButtons.Retry, MessageBoxExButtons.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: wButtons = new[] { MessageBoxExButtons.Yes, MessageBoxExButtons.No, MessageBoxExButtons.Cancel }; break;
                case MessageBoxButtons.YesNo: wButtons = new[] { MessageBoxExButtons.Yes, MessageBoxExButtons.No }; break;
                case MessageBoxButtons.RetryCancel: wButtons = new[] { MessageBoxExButtons.Retry, MessageBoxExButtons.Cancel }; break;
                // OK and any value not listed above give a single Ok button.
                default: wButtons = new[] { MessageBoxExButtons.Ok }; break;
            }
            foreach (MessageBoxExButtons wButton in wButtons)
            {
                string wName = wButton.ToString();
                // Overrides are looked up by the button's name. For example, key "Yes" with value
                // "Accept" shows Accept, but Show still returns "Yes".
                string wText = aTextOverrides != null && aTextOverrides.ContainsKey(wName) ? Convert.ToString(aTextOverrides[wName]) : wName;
                mButtons.Add(new KeyValuePair<string, string>(wName, wText));
            }
        }

        public string Show(IWin32Window aOwner)
        {
            using (Form wForm = BuildForm())
            {
                if (PlayAlsertSound)
                    GetSound()?.Play();
                wForm.ShowDialog(aOwner);
                // Tag stays null when the dialog is closed without clicking a button, which gives
                // "Cancel". It is read inside the using block, so the form is not yet disposed.
                return wForm.Tag as string ?? MessageBoxExButtons.Cancel.ToString();
            }
        }

        private Form BuildForm()
        {
            Form wForm = new Form
            {
                Text = Caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(10)
            };
            if (Font != null)
                wForm.Font = Font;
            TableLayoutPanel wLayout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill };
            Icon wIcon = GetIcon();
            if (wIcon != null)
                wLayout.Controls.Add(new PictureBox { Image = wIcon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
            // Caps the label at 500 px wide so long text wraps. A height of 0 puts no limit on the
            // height.
            wLayout.Controls.Add(new Label { Text = Text, AutoSize = true, MaximumSize = new Size(500, 0), Padding = new Padding(5) }, 1, 0);
            FlowLayoutPanel wButtonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            wLayout.Controls.Add(wButtonPanel, 0, 1);
            wLayout.SetColumnSpan(wButtonPanel, 2);
            // With right-to-left flow, the first control added sits rightmost. Adding from the
            // last button backwards therefore shows the buttons left to right in their added
            // order, e.g. Yes, No, Cancel.
            for (int i = mButtons.Count - 1; i >= 0; i--)
            {
                string wName = mButtons[i].Key;
                Button wButton = new Button { Text = mButtons[i].Value, AutoSize = true };
                // wName is declared inside the loop, so each handler keeps its own button's name
                // rather than the last one.
                wButton.Click += (s, e) => { wForm.Tag = wName; wForm.Close(); };
                wButtonPanel.Controls.Add(wButton);
                // MessageBoxDefaultButton values are 0, 256 and 512 for Button1 to Button3, so
                // dividing by 256 gives a button index. For example, Button2 makes the second
                // button the form's AcceptButton, which Enter triggers. An index past the last
                // button sets no accept button.
                if (i == (int)DefaultButton / 256)
                    wForm.AcceptButton = wButton;
            }
            wForm.Controls.Add(wLayout);
            return wForm;
        }

        private Icon GetIcon()
        {
            switch (Icon)
            {
                case MessageBoxExIcon.Asterisk:
                case MessageBoxExIcon.Info: return SystemIcons.Information;
                case MessageBoxExIcon.Error:
                case MessageBoxExIcon.Hand:
                case MessageBoxExIcon.Stop: return SystemIcons.Error;
                case MessageBoxExIcon.Exclamation:
                case MessageBoxExIcon.Warning: return SystemIcons.Warning;
                case MessageBoxExIcon.Question: return SystemIcons.Question;
                // None and any unlisted value give no icon, which leaves column 0 of the first row
                // empty.
                default: return null;
            }
        }

        private SystemSound GetSound()
        {
            switch (Icon)
            {
                case MessageBoxExIcon.Error:
                case MessageBoxExIcon.Hand:
                case MessageBoxExIcon.Stop: return SystemSounds.Hand;
                case MessageBoxExIcon.Exclamation:
                case MessageBoxExIcon.Warning: return SystemSounds.Exclamation;
                case MessageBoxExIcon.Question: return SystemSounds.Question;
                case MessageBoxExIcon.None: return null;
                // Unlike GetIcon, any unlisted value, including Info and Asterisk, plays the
                // Asterisk sound. Only None plays nothing, and the null-conditional call in Show
                // skips it.
                default: return SystemSounds.Asterisk;
            }
        }
    }
}
