using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using MainApp.Controls.SignalR;
using UILib.Components;
using UILib.Helpers;
using UILib.Helpers.LocalizedControls;
using UILib.Interfaces;
using UILib.Managers;
using WCFClient;

namespace MainApp
{
    /// <summary>
    /// The program's one main window: the worklist, the parts joined to it (MainShell.*.cs) and a
    /// status line, styled by UILib's StyleManager. It raises its window messages for the parts
    /// that listen to the main window.
    /// </summary>
    public partial class MainShell : LocalRadForm, IWMIMainWindow
    {
        /// <summary>
        /// Messages registered by name (RegisterWindowMessage) lie in this range; other programs
        /// talk to the main window with them.
        /// </summary>
        private const int WM_REGISTERED_FIRST = 0xC000;

        public event WndProcMessageHandler WndProcMessageReceived;
        public event WndProcMessageHandler WndProcMessageOtherReceived;

        private readonly WorklistContent mWorklist = new WorklistContent();
        private readonly StatusStrip mStatusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel mStatus = new ToolStripStatusLabel();
        private readonly ControlIntercept mControlIntercept = new ControlIntercept();

        partial void JoinDictation();
        partial void JoinPacs();
        partial void LeavePacs();
        partial void JoinChair();
        partial void LeaveChair();

        public MainShell()
        {
            Text = "MainApp - " + DataStoreBase.UserNameToDisplay;
            ClientSize = new Size(1100, 700);
            WMIMainWindowManager.MainWindow = this;
            CtrHelper.MainShell = this;
            RadMessageBoxHelper.Initialize(this);

            mWorklist.Dock = DockStyle.Fill;
            mWorklist.StudyLoaded += x => SetStatus("Study " + x + " loaded");
            mStatusStrip.Items.Add(mStatus);
            Controls.Add(mWorklist);
            JoinDictation();
            Controls.Add(mStatusStrip);

            SignalRHelper.Initialize(this, ConfigurationManager.AppSettings["SignalRServiceUrl"]);
            SignalRHelper.DBActionGlobalEvent += x => BeginInvoke(new Action(() => SetStatus(x.DbAction + " on study " + x.AccessionNumber)));
            JoinPacs();
            JoinChair();

            // StyleManager styles each control of the window as the intercept meets it.
            mControlIntercept.ContainerControl = this;
        }

        public void SetStatus(string aText)
        {
            mStatus.Text = "Signed in as " + DataStoreBase.UserNameToDisplay + " - " + aText;
        }

        /// <summary>
        /// Once the window is shown the organisation is set, so a chair is asked for on it before
        /// the worklist loads a study.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Program.SetOrganization();
            mWorklist.LoadWorklist();
            SetStatus(mWorklist.Grid.Rows.Count + " studies in the worklist");
            SignalRHelper.UrlCheck.ContinueWith(x => BeginInvoke(new Action(mWorklist.RegisterCurrentStudy)));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            LeavePacs();
            LeaveChair();
            CloseDictation();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Ctrl+S saves the loaded study.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message aMsg, Keys aKeyData)
        {
            if (aKeyData == (Keys.Control | Keys.S) && mWorklist.CurrentStudy != null)
            {
                mWorklist.SaveCurrentStudy();
                SetStatus("Study " + mWorklist.CurrentStudy["accession_number"] + " saved");
                return true;
            }
            return base.ProcessCmdKey(ref aMsg, aKeyData);
        }

        protected override void WndProc(ref Message m)
        {
            WndProcMessageHandler wHandler = m.Msg >= WM_REGISTERED_FIRST ? WndProcMessageOtherReceived : WndProcMessageReceived;
            if (wHandler != null)
            {
                wHandler(ref m);
            }
            base.WndProc(ref m);
        }
    }
}
