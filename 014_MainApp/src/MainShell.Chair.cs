using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Telerik.WinControls.UI;
using UILib.Forms;
using UILib.Managers;

namespace MainApp
{
    /// <summary>
    /// The chair: when the chair manager asks for a chair (the organisation set at start is a
    /// chair-enabled practice of the user's), the user picks one of the practice's chairs in a
    /// small dialog on the main window, and the chair manager stamps it on the studies saved.
    /// </summary>
    public partial class MainShell
    {
        partial void JoinChair()
        {
            ChairManager.ChairPromptRequired += ChairManager_ChairPromptRequired;
        }

        partial void LeaveChair()
        {
            ChairManager.ChairPromptRequired -= ChairManager_ChairPromptRequired;
        }

        private void ChairManager_ChairPromptRequired(object sender, EventArgs e)
        {
            using (PopupDialogBase wDialog = new PopupDialogBase(this) { Text = Lang.PrimaryChairSelection, Size = new Size(300, 200) })
            {
                RadListControl wChairs = new RadListControl { Dock = DockStyle.Fill };
                foreach (KeyValuePair<string, string> wChair in ChairManager.GetChairsForPractice(OrgManager.CurrentPracticeCode))
                {
                    wChairs.Items.Add(new RadListDataItem(wChair.Value, wChair.Key));
                }
                wChairs.SelectedIndex = 0;
                RadButton wOk = new RadButton { Text = Lang.OK, Height = 24, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                wDialog.Controls.Add(wChairs);
                wDialog.Controls.Add(wOk);
                if (wDialog.ShowDialog(this) == DialogResult.OK)
                {
                    ChairManager.SetChair((string)wChairs.SelectedValue, OrgManager.CurrentPracticeCode);
                }
                else
                {
                    ChairManager.SetNoChairSelected();
                }
            }
        }
    }
}
