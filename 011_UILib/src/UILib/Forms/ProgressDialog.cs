/*
 * Shows a single progress window on its own thread, so it keeps repainting while the calling
 * thread is busy. DisplayProgressDialog starts a thread that builds the dialog, centers it on the
 * caller's parent and runs it modally. The static dlg field is the shared handle that IsActive,
 * SetProgressBar and KillProgressDialog use from any thread. Closing is deferred:
 * KillProgressDialog only raises a flag, and a timer on the dialog's own thread then closes and
 * disposes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Localization;
using UILib.ValidationHelpers;
using UILib.Forms;

namespace UILib.Forms
{
    public class ProgressDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// The one current dialog. The worker thread writes it, and callers on other threads read
        /// and clear it.
        /// </summary>
        private static ProgressDialog dlg;
        public IntPtr mParent{get;set;}
        private bool FlagToClose = false;
        private System.Windows.Forms.Timer mKillTimer;
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadProgressBar radProgressBar1;
        private Telerik.WinControls.UI.RadButton btnCancel;

        public static void DisplayProgressDialog(string text, Control aParent)
        {
            if (dlg != null)
            {
                // Only one dialog is kept at a time, so an earlier one is flagged to close before
                // the new thread starts.
                KillProgressDialog();
            }
            System.Threading.Thread thread = new System.Threading.Thread(DoDisplayDialog);

            // Handle, location and size are read here on the caller's thread and passed as one
            // object array, which DoDisplayDialog unpacks by index.
            thread.Start(new object[] { text, aParent.Handle, aParent.Location, aParent.Size});

            // Waits in 10 ms steps until the worker has assigned dlg. Because dlg is set right
            // after construction, this returns before the window handle exists.
            while (!IsActive())
            {
                System.Threading.Thread.Sleep(10);
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int W, int H, UInt32 uFlags);

        /// <summary>
        /// Z-order targets for the hWndInsertAfter argument of SetWindowPos.
        /// </summary>
        public static class HWND
        {
            public static readonly IntPtr NOTOPMOST = new IntPtr(-2);
            public static readonly IntPtr BROADCAST = new IntPtr(65535); 
            public static readonly IntPtr TOPMOST = new IntPtr(-1);
            public static readonly IntPtr TOP = new IntPtr(0);
            public static readonly IntPtr BOTTOM = new IntPtr(1);
        }

        /// <summary>
        /// Flag bits for the uFlags argument of SetWindowPos. DRAWFRAME and FRAMECHANGED share one
        /// bit, and so do NOOWNERZORDER and NOREPOSITION.
        /// </summary>
        public static class SWP
        {
            public static readonly UInt32 NOSIZE = 0x0001;
            public static readonly UInt32 NOMOVE = 0x0002;
            public static readonly UInt32 NOZORDER = 0x0004;
            public static readonly UInt32 NOREDRAW = 0x0008;
            public static readonly UInt32 NOACTIVATE = 0x0010;
            public static readonly UInt32 DRAWFRAME = 0x0020;
            public static readonly UInt32 FRAMECHANGED = 0x0020;
            public static readonly UInt32 SHOWWINDOW = 0x0040;
            public static readonly UInt32 HIDEWINDOW = 0x0080;
            public static readonly UInt32 NOCOPYBITS = 0x0100;
            public static readonly UInt32 NOOWNERZORDER = 0x0200;
            public static readonly UInt32 NOREPOSITION = 0x0200;
            public static readonly UInt32 NOSENDCHANGING = 0x0400;
            public static readonly UInt32 DEFERERASE = 0x2000;
            public static readonly UInt32 ASYNCWINDOWPOS = 0x4000;
        }

        private void InitializeLocalization()
        {
            btnCancel.Text = Lang.Cancel;
        }

        /// <summary>
        /// Runs on the worker thread. X is the parent's X plus half the parent's width minus half
        /// the dialog's width, and Y is computed the same way. For example, a parent at (100, 100)
        /// sized 800 × 600 with a 430 × 70 dialog places the dialog at (285, 365). ShowDialog
        /// blocks this thread and runs its message loop until the dialog closes.
        /// </summary>
        public static void DoDisplayDialog(object data)
        {
            var dataArr = (Object[])data;

            dlg = new ProgressDialog();

            if (dataArr[0] != null)
            {
                dlg.Text = dataArr[0].ToString();
            }

            IntPtr parent = (IntPtr)dataArr[1];

            Point Location = (Point)dataArr[2];
            Size size = (Size)dataArr[3];

            dlg.StartPosition = FormStartPosition.Manual;

            dlg.mParent = parent;
            dlg.Location = new Point(Location.X + size.Width / 2 - dlg.Width / 2, Location.Y + size.Height / 2  - dlg.Height / 2);

            dlg.ShowDialog();
        }

        public static Boolean IsActive()
        {
            if (dlg != null)
                return true;

            return false;
        }

        /// <summary>
        /// Clears the static field at once, so IsActive and SetProgressBar treat the dialog as
        /// gone. The window itself closes on its next timer tick, up to 500 ms later.
        /// </summary>
        public static void KillProgressDialog()
        {
            if (dlg != null)
            {
                dlg.FlagToClose = true;
                dlg = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends ShowDialog. The designer leaves this button hidden.
            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        }

        public ProgressDialog()
        {
            InitializeComponent();
            InitializeLocalization();
        }

        public static void SetProgressBar(double p, string msg)
        {
            if (dlg == null)
                return;

            dlg.SetProgressBarPos(p, msg);
        }
        
        private delegate void SetProgressBarDel(double p, string msg);

        /// <summary>
        /// Returns silently until the window handle exists, which covers calls made just after
        /// DisplayProgressDialog returns. From another thread, the update is posted with
        /// BeginInvoke to the dialog's thread without waiting. The value is truncated to int, so
        /// 42.9 shows as 42, and both bar values are set to it. The form and bar heights are reset
        /// on every call.
        /// </summary>
        public void SetProgressBarPos(double p, string msg)
        {
            if (this.IsHandleCreated == false || this.Disposing || this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetProgressBarDel(SetProgressBar), new object[]{p, msg});
                return;
            }
            
            radProgressBar1.SuspendLayout();
     
            try
            {
                radProgressBar1.Value1 = (int)p;
                radProgressBar1.Value2 = (int)p;
                radProgressBar1.Text = msg;
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, 38);
                this.radProgressBar1.Size = new Size(radProgressBar1.Width, 16);
            }

            finally
            {
                radProgressBar1.ResumeLayout();
            }
        }

        private void ProgressDialog_Load(object sender, EventArgs e)
        {
            // The timer runs on the dialog's own thread, so the Close and Dispose calls in its
            // tick run on the thread that owns the window.
            mKillTimer = new Timer();
            mKillTimer.Tick += new EventHandler(mKillTimer_Tick);
            mKillTimer.Interval = 500;
            mKillTimer.Enabled = true;
            mKillTimer.Start();

            this.Height = 67;
        }

        /// <summary>
        /// Does nothing until KillProgressDialog sets FlagToClose. Then it closes a visible dialog,
        /// which ends ShowDialog, and disposes it.
        /// </summary>
        void mKillTimer_Tick(object sender, EventArgs e)
        {
            if (FlagToClose)
            {
                if (this.Visible == true)
                {
                    Close();
                }
                this.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is created in Load rather than in components, so it has to be disposed
            // here explicitly.
            if(mKillTimer != null)
            {
                mKillTimer.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radProgressBar1 = new Telerik.WinControls.UI.RadProgressBar();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // radProgressBar1
            // 
            this.radProgressBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radProgressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radProgressBar1.ImageIndex = -1;
            this.radProgressBar1.ImageKey = "";
            this.radProgressBar1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radProgressBar1.Location = new System.Drawing.Point(6, 6);
            this.radProgressBar1.Name = "radProgressBar1";
            this.radProgressBar1.Padding = new System.Windows.Forms.Padding(4);
            this.radProgressBar1.RootElement.Padding = new System.Windows.Forms.Padding(4);
            this.radProgressBar1.SeparatorColor1 = System.Drawing.Color.White;
            this.radProgressBar1.SeparatorColor2 = System.Drawing.Color.White;
            this.radProgressBar1.SeparatorColor3 = System.Drawing.Color.White;
            this.radProgressBar1.SeparatorColor4 = System.Drawing.Color.White;
            this.radProgressBar1.Size = new System.Drawing.Size(406, 31);
            this.radProgressBar1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(326, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 43);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.radProgressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressDialog";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = System.Windows.Forms.Application.ProductName;
            this.Load += new System.EventHandler(this.ProgressDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
