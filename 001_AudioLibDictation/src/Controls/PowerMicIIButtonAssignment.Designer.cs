namespace AudioLib.Dictation.Controls
{
    using Telerik.WinControls.UI;
    public partial class PowerMicIIButtonAssignment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private RadPanel pnlPedalFunctions;
        private RadLabel lblCustomLeft;
        private RadLabel lblTabBackward;
        private RadLabel lblScan;
        private UILib.Controls.RDropDownBox mTranscribeDropDownList;
        private UILib.Controls.RDropDownBox mCustomLeftDropDownList;
        private Telerik.WinControls.UI.RadLabel lblTranscribe;
        private Telerik.WinControls.UI.RadLabel lblEnterSelect;
        private UILib.Controls.RDropDownBox mTabBackwardDropDownList;
        private UILib.Controls.RDropDownBox mCustomRightDropDownList;
        private Telerik.WinControls.UI.RadLabel lblCustomRight;
        private UILib.Controls.RDropDownBox mEnterSelectDropDownList;
        private UILib.Controls.RDropDownBox mScanDropDownList;
        private Telerik.WinControls.UI.RadLabel lblFastForward;
        private Telerik.WinControls.UI.RadLabel lblRewind;
        private UILib.Controls.RDropDownBox mRewindDropDownList;
        private UILib.Controls.RDropDownBox mFastForwardDropDownList;
        private Telerik.WinControls.UI.RadLabel lblStopPlay;
        private Telerik.WinControls.UI.RadLabel lblDictate;
        private UILib.Controls.RDropDownBox mDictateDropDownList;
        private UILib.Controls.RDropDownBox mStopPlayDropDownList;
        private Telerik.WinControls.UI.RadLabel lblTabForward;
        private UILib.Controls.RDropDownBox mTabForwardDropDownList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPedalFunctions = new Telerik.WinControls.UI.RadPanel();
            this.lblDictate = new Telerik.WinControls.UI.RadLabel();
            this.mDictateDropDownList = new UILib.Controls.RDropDownBox();
            this.lblStopPlay = new Telerik.WinControls.UI.RadLabel();
            this.mStopPlayDropDownList = new UILib.Controls.RDropDownBox();
            this.lblRewind = new Telerik.WinControls.UI.RadLabel();
            this.mRewindDropDownList = new UILib.Controls.RDropDownBox();
            this.lblFastForward = new Telerik.WinControls.UI.RadLabel();
            this.mFastForwardDropDownList = new UILib.Controls.RDropDownBox();
            this.lblTabForward = new Telerik.WinControls.UI.RadLabel();
            this.mTabForwardDropDownList = new UILib.Controls.RDropDownBox();
            this.lblTabBackward = new Telerik.WinControls.UI.RadLabel();
            this.mTabBackwardDropDownList = new UILib.Controls.RDropDownBox();
            this.lblTranscribe = new Telerik.WinControls.UI.RadLabel();
            this.mTranscribeDropDownList = new UILib.Controls.RDropDownBox();
            this.lblCustomLeft = new Telerik.WinControls.UI.RadLabel();
            this.mCustomLeftDropDownList = new UILib.Controls.RDropDownBox();
            this.lblCustomRight = new Telerik.WinControls.UI.RadLabel();
            this.mCustomRightDropDownList = new UILib.Controls.RDropDownBox();
            this.lblEnterSelect = new Telerik.WinControls.UI.RadLabel();
            this.mEnterSelectDropDownList = new UILib.Controls.RDropDownBox();
            this.lblScan = new Telerik.WinControls.UI.RadLabel();
            this.mScanDropDownList = new UILib.Controls.RDropDownBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPedalFunctions)).BeginInit();
            this.pnlPedalFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDictate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRewind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFastForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTabForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTabBackward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTranscribe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCustomLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCustomRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScan)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPedalFunctions
            // 
            this.pnlPedalFunctions.Controls.Add(this.lblDictate);
            this.pnlPedalFunctions.Controls.Add(this.mDictateDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblStopPlay);
            this.pnlPedalFunctions.Controls.Add(this.mStopPlayDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblRewind);
            this.pnlPedalFunctions.Controls.Add(this.mRewindDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblFastForward);
            this.pnlPedalFunctions.Controls.Add(this.mFastForwardDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblTabForward);
            this.pnlPedalFunctions.Controls.Add(this.mTabForwardDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblTabBackward);
            this.pnlPedalFunctions.Controls.Add(this.mTabBackwardDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblTranscribe);
            this.pnlPedalFunctions.Controls.Add(this.mTranscribeDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblCustomLeft);
            this.pnlPedalFunctions.Controls.Add(this.mCustomLeftDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblCustomRight);
            this.pnlPedalFunctions.Controls.Add(this.mCustomRightDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblEnterSelect);
            this.pnlPedalFunctions.Controls.Add(this.mEnterSelectDropDownList);
            this.pnlPedalFunctions.Controls.Add(this.lblScan);
            this.pnlPedalFunctions.Controls.Add(this.mScanDropDownList);
            this.pnlPedalFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPedalFunctions.Location = new System.Drawing.Point(0, 0);
            this.pnlPedalFunctions.Name = "pnlPedalFunctions";
            this.pnlPedalFunctions.Padding = new System.Windows.Forms.Padding(5);
            this.pnlPedalFunctions.Size = new System.Drawing.Size(352, 318);
            this.pnlPedalFunctions.TabIndex = 0;
            this.pnlPedalFunctions.Text = "PowerMic II Button Functions";
            // 
            // lblDictate
            // 
            this.lblDictate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDictate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblDictate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDictate.Location = new System.Drawing.Point(10, 13);
            this.lblDictate.Name = "lblDictate";
            this.lblDictate.Size = new System.Drawing.Size(130, 17);
            this.lblDictate.TabIndex = 1;
            this.lblDictate.Text = "Dictate";
            // 
            // mDictateDropDownList
            // 
            this.mDictateDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mDictateDropDownList.Location = new System.Drawing.Point(146, 10);
            this.mDictateDropDownList.Name = "mDictateDropDownList";
            this.mDictateDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mDictateDropDownList.TabIndex = 2;
            this.mDictateDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblStopPlay
            // 
            this.lblStopPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStopPlay.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblStopPlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStopPlay.Location = new System.Drawing.Point(10, 41);
            this.lblStopPlay.Name = "lblStopPlay";
            this.lblStopPlay.Size = new System.Drawing.Size(130, 17);
            this.lblStopPlay.TabIndex = 3;
            this.lblStopPlay.Text = "Stop / Play";
            // 
            // mStopPlayDropDownList
            // 
            this.mStopPlayDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mStopPlayDropDownList.Location = new System.Drawing.Point(146, 38);
            this.mStopPlayDropDownList.Name = "mStopPlayDropDownList";
            this.mStopPlayDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mStopPlayDropDownList.TabIndex = 4;
            this.mStopPlayDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblRewind
            // 
            this.lblRewind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRewind.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblRewind.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblRewind.Location = new System.Drawing.Point(10, 69);
            this.lblRewind.Name = "lblRewind";
            this.lblRewind.Size = new System.Drawing.Size(130, 17);
            this.lblRewind.TabIndex = 5;
            this.lblRewind.Text = "Rewind";
            // 
            // mRewindDropDownList
            // 
            this.mRewindDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mRewindDropDownList.Location = new System.Drawing.Point(146, 66);
            this.mRewindDropDownList.Name = "mRewindDropDownList";
            this.mRewindDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mRewindDropDownList.TabIndex = 6;
            this.mRewindDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblFastForward
            // 
            this.lblFastForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFastForward.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblFastForward.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFastForward.Location = new System.Drawing.Point(10, 97);
            this.lblFastForward.Name = "lblFastForward";
            this.lblFastForward.Size = new System.Drawing.Size(130, 17);
            this.lblFastForward.TabIndex = 7;
            this.lblFastForward.Text = "Fast Forward";
            // 
            // mFastForwardDropDownList
            // 
            this.mFastForwardDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mFastForwardDropDownList.Location = new System.Drawing.Point(146, 94);
            this.mFastForwardDropDownList.Name = "mFastForwardDropDownList";
            this.mFastForwardDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mFastForwardDropDownList.TabIndex = 8;
            this.mFastForwardDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblTabForward
            // 
            this.lblTabForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTabForward.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblTabForward.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTabForward.Location = new System.Drawing.Point(10, 125);
            this.lblTabForward.Name = "lblTabForward";
            this.lblTabForward.Size = new System.Drawing.Size(130, 17);
            this.lblTabForward.TabIndex = 9;
            this.lblTabForward.Text = "Tab Forward";
            // 
            // mTabForwardDropDownList
            // 
            this.mTabForwardDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTabForwardDropDownList.Location = new System.Drawing.Point(146, 122);
            this.mTabForwardDropDownList.Name = "mTabForwardDropDownList";
            this.mTabForwardDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mTabForwardDropDownList.TabIndex = 10;
            this.mTabForwardDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblTabBackward
            // 
            this.lblTabBackward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTabBackward.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblTabBackward.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTabBackward.Location = new System.Drawing.Point(10, 153);
            this.lblTabBackward.Name = "lblTabBackward";
            this.lblTabBackward.Size = new System.Drawing.Size(130, 17);
            this.lblTabBackward.TabIndex = 11;
            this.lblTabBackward.Text = "Tab Backward";
            // 
            // mTabBackwardDropDownList
            // 
            this.mTabBackwardDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTabBackwardDropDownList.Location = new System.Drawing.Point(146, 150);
            this.mTabBackwardDropDownList.Name = "mTabBackwardDropDownList";
            this.mTabBackwardDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mTabBackwardDropDownList.TabIndex = 12;
            this.mTabBackwardDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblTranscribe
            // 
            this.lblTranscribe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTranscribe.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblTranscribe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTranscribe.Location = new System.Drawing.Point(10, 181);
            this.lblTranscribe.Name = "lblTranscribe";
            this.lblTranscribe.Size = new System.Drawing.Size(130, 17);
            this.lblTranscribe.TabIndex = 13;
            this.lblTranscribe.Text = "Transcribe";
            // 
            // mTranscribeDropDownList
            // 
            this.mTranscribeDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTranscribeDropDownList.Location = new System.Drawing.Point(146, 178);
            this.mTranscribeDropDownList.Name = "mTranscribeDropDownList";
            this.mTranscribeDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mTranscribeDropDownList.TabIndex = 14;
            this.mTranscribeDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblCustomLeft
            // 
            this.lblCustomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomLeft.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblCustomLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblCustomLeft.Location = new System.Drawing.Point(10, 209);
            this.lblCustomLeft.Name = "lblCustomLeft";
            this.lblCustomLeft.Size = new System.Drawing.Size(130, 17);
            this.lblCustomLeft.TabIndex = 15;
            this.lblCustomLeft.Text = "Custom Left";
            // 
            // mCustomLeftDropDownList
            // 
            this.mCustomLeftDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mCustomLeftDropDownList.Location = new System.Drawing.Point(146, 206);
            this.mCustomLeftDropDownList.Name = "mCustomLeftDropDownList";
            this.mCustomLeftDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mCustomLeftDropDownList.TabIndex = 16;
            this.mCustomLeftDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblCustomRight
            // 
            this.lblCustomRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomRight.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblCustomRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblCustomRight.Location = new System.Drawing.Point(10, 237);
            this.lblCustomRight.Name = "lblCustomRight";
            this.lblCustomRight.Size = new System.Drawing.Size(130, 17);
            this.lblCustomRight.TabIndex = 17;
            this.lblCustomRight.Text = "Custom Right";
            // 
            // mCustomRightDropDownList
            // 
            this.mCustomRightDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mCustomRightDropDownList.Location = new System.Drawing.Point(146, 234);
            this.mCustomRightDropDownList.Name = "mCustomRightDropDownList";
            this.mCustomRightDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mCustomRightDropDownList.TabIndex = 18;
            this.mCustomRightDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblEnterSelect
            // 
            this.lblEnterSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterSelect.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblEnterSelect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEnterSelect.Location = new System.Drawing.Point(10, 265);
            this.lblEnterSelect.Name = "lblEnterSelect";
            this.lblEnterSelect.Size = new System.Drawing.Size(130, 17);
            this.lblEnterSelect.TabIndex = 19;
            this.lblEnterSelect.Text = "Enter / Select";
            // 
            // mEnterSelectDropDownList
            // 
            this.mEnterSelectDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mEnterSelectDropDownList.Location = new System.Drawing.Point(146, 262);
            this.mEnterSelectDropDownList.Name = "mEnterSelectDropDownList";
            this.mEnterSelectDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mEnterSelectDropDownList.TabIndex = 20;
            this.mEnterSelectDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // lblScan
            // 
            this.lblScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScan.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblScan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblScan.Location = new System.Drawing.Point(10, 293);
            this.lblScan.Name = "lblScan";
            this.lblScan.Size = new System.Drawing.Size(130, 17);
            this.lblScan.TabIndex = 21;
            this.lblScan.Text = "Scan";
            // 
            // mScanDropDownList
            // 
            this.mScanDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mScanDropDownList.Location = new System.Drawing.Point(146, 290);
            this.mScanDropDownList.Name = "mScanDropDownList";
            this.mScanDropDownList.Size = new System.Drawing.Size(198, 20);
            this.mScanDropDownList.TabIndex = 22;
            this.mScanDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
            // 
            // PowerMicIIButtonAssignment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPedalFunctions);
            this.Name = "PowerMicIIButtonAssignment";
            this.Size = new System.Drawing.Size(352, 318);
            this.Load += new System.EventHandler(this.ControlLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPedalFunctions)).EndInit();
            this.pnlPedalFunctions.ResumeLayout(false);
            this.pnlPedalFunctions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDictate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRewind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFastForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTabForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTabBackward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTranscribe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCustomLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCustomRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEnterSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScan)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected void ControlLoad(object sender, System.EventArgs e)
        {
            base.ControlLoad(sender, e);
        }
    }
}
