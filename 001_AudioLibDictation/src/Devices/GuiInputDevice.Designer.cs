using AudioLib.Dictation.Controls;
using Telerik.WinControls.UI;

namespace AudioLib.Dictation.Devices
{
	partial class GuiInputDevice
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private RadLabel lblPositionAndTime;
        private System.Windows.Forms.TrackBar trackBar1;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnFwd;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnEnd;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnStart;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnRwd;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnStop;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnPlay;
        private global::AudioLib.Dictation.Controls.AudioControlButton btnRec;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private RadButton btnLoadAudio;
        private System.Windows.Forms.Panel panel1;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.lblPositionAndTime = new Telerik.WinControls.UI.RadLabel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLoadAudio = new Telerik.WinControls.UI.RadButton();
            this.btnStart = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.btnRwd = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.btnStop = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.btnPlay = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.btnFwd = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.btnEnd = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.btnRec = new global::AudioLib.Dictation.Controls.AudioControlButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionAndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLoadAudio)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPositionAndTime
            // 
            this.lblPositionAndTime.AutoSize = false;
            this.lblPositionAndTime.EnableTheming = false;
            this.lblPositionAndTime.Location = new System.Drawing.Point(95, 1);
            this.lblPositionAndTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblPositionAndTime.Name = "lblPositionAndTime";
            this.lblPositionAndTime.Size = new System.Drawing.Size(80, 23);
            this.lblPositionAndTime.TabIndex = 15;
            this.lblPositionAndTime.Text = "00:00/00:00";
            this.lblPositionAndTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadLabelElement)(this.lblPositionAndTime.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.RadItem)(this.lblPositionAndTime.GetChildAt(0))).Text = "00:00/00:00";
            ((Telerik.WinControls.VisualElement)(this.lblPositionAndTime.GetChildAt(0))).ForeColor = System.Drawing.Color.Black;
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.trackBar1.AutoSize = false;
            this.trackBar1.LargeChange = 1000;
            this.trackBar1.Location = new System.Drawing.Point(3, 3);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar1.Maximum = 15000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(97, 19);
            this.trackBar1.SmallChange = 100;
            this.trackBar1.TabIndex = 13;
            this.trackBar1.TickFrequency = 1000;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.btnLoadAudio);
            this.flowLayoutPanel1.Controls.Add(this.btnStart);
            this.flowLayoutPanel1.Controls.Add(this.btnRwd);
            this.flowLayoutPanel1.Controls.Add(this.btnStop);
            this.flowLayoutPanel1.Controls.Add(this.btnPlay);
            this.flowLayoutPanel1.Controls.Add(this.btnFwd);
            this.flowLayoutPanel1.Controls.Add(this.btnEnd);
            this.flowLayoutPanel1.Controls.Add(this.btnRec);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(171, 23);
            this.flowLayoutPanel1.TabIndex = 23;
            // 
            // btnLoadAudio
            // 
            this.btnLoadAudio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnLoadAudio.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLoadAudio.Location = new System.Drawing.Point(0, 0);
            this.btnLoadAudio.Margin = new System.Windows.Forms.Padding(0);
            this.btnLoadAudio.Name = "btnLoadAudio";
            this.btnLoadAudio.Size = new System.Drawing.Size(171, 23);
            this.btnLoadAudio.TabIndex = 23;
            this.btnLoadAudio.Text = "Load Audio";
            this.btnLoadAudio.Click += new System.EventHandler(this.btnLoadAudio_Click);
            // 
            // btnStart
            // 
            this.btnStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.ClickEvent = null;
            this.btnStart.Image = global::AudioLib.Properties.Resources.media_skip_backward_6;
            this.btnStart.ImageActive = global::AudioLib.Properties.Resources.alt_media_skip_backward_6;
            this.btnStart.ImageInactive = global::AudioLib.Properties.Resources.media_skip_backward_6;
            this.btnStart.Location = new System.Drawing.Point(0, 23);
            this.btnStart.Margin = new System.Windows.Forms.Padding(0);
            this.btnStart.Name = "btnStart";
            this.btnStart.PressedEvent = null;
            this.btnStart.ReleasedEvent = null;
            this.btnStart.Size = new System.Drawing.Size(24, 24);
            this.btnStart.TabIndex = 18;
            // 
            // btnRwd
            // 
            this.btnRwd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRwd.BackColor = System.Drawing.Color.Transparent;
            this.btnRwd.ClickEvent = null;
            this.btnRwd.Image = global::AudioLib.Properties.Resources.media_seek_backward_6;
            this.btnRwd.ImageActive = global::AudioLib.Properties.Resources.alt_media_seek_backward_6;
            this.btnRwd.ImageInactive = global::AudioLib.Properties.Resources.media_seek_backward_6;
            this.btnRwd.Location = new System.Drawing.Point(24, 23);
            this.btnRwd.Margin = new System.Windows.Forms.Padding(0);
            this.btnRwd.Name = "btnRwd";
            this.btnRwd.PressedEvent = null;
            this.btnRwd.ReleasedEvent = null;
            this.btnRwd.Size = new System.Drawing.Size(24, 24);
            this.btnRwd.TabIndex = 19;
            // 
            // btnStop
            // 
            this.btnStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.ClickEvent = null;
            this.btnStop.Image = global::AudioLib.Properties.Resources.media_playback_stop_6;
            this.btnStop.ImageActive = global::AudioLib.Properties.Resources.alt_media_playback_stop_6;
            this.btnStop.ImageInactive = global::AudioLib.Properties.Resources.media_playback_stop_6;
            this.btnStop.Location = new System.Drawing.Point(48, 23);
            this.btnStop.Margin = new System.Windows.Forms.Padding(0);
            this.btnStop.Name = "btnStop";
            this.btnStop.PressedEvent = null;
            this.btnStop.ReleasedEvent = null;
            this.btnStop.Size = new System.Drawing.Size(24, 24);
            this.btnStop.TabIndex = 20;
            // 
            // btnPlay
            // 
            this.btnPlay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPlay.BackColor = System.Drawing.Color.Transparent;
            this.btnPlay.ClickEvent = null;
            this.btnPlay.Image = global::AudioLib.Properties.Resources.media_playback_start_6;
            this.btnPlay.ImageActive = global::AudioLib.Properties.Resources.alt_media_playback_start_6;
            this.btnPlay.ImageInactive = global::AudioLib.Properties.Resources.media_playback_start_6;
            this.btnPlay.Location = new System.Drawing.Point(72, 23);
            this.btnPlay.Margin = new System.Windows.Forms.Padding(0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.PressedEvent = null;
            this.btnPlay.ReleasedEvent = null;
            this.btnPlay.Size = new System.Drawing.Size(24, 24);
            this.btnPlay.TabIndex = 21;
            // 
            // btnFwd
            // 
            this.btnFwd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnFwd.BackColor = System.Drawing.Color.Transparent;
            this.btnFwd.ClickEvent = null;
            this.btnFwd.Image = global::AudioLib.Properties.Resources.media_seek_forward_6;
            this.btnFwd.ImageActive = global::AudioLib.Properties.Resources.alt_media_seek_forward_6;
            this.btnFwd.ImageInactive = global::AudioLib.Properties.Resources.media_seek_forward_6;
            this.btnFwd.Location = new System.Drawing.Point(96, 23);
            this.btnFwd.Margin = new System.Windows.Forms.Padding(0);
            this.btnFwd.Name = "btnFwd";
            this.btnFwd.PressedEvent = null;
            this.btnFwd.ReleasedEvent = null;
            this.btnFwd.Size = new System.Drawing.Size(24, 24);
            this.btnFwd.TabIndex = 16;
            // 
            // btnEnd
            // 
            this.btnEnd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEnd.BackColor = System.Drawing.Color.Transparent;
            this.btnEnd.ClickEvent = null;
            this.btnEnd.Image = global::AudioLib.Properties.Resources.media_skip_forward_6;
            this.btnEnd.ImageActive = global::AudioLib.Properties.Resources.alt_media_skip_forward_6;
            this.btnEnd.ImageInactive = global::AudioLib.Properties.Resources.media_skip_forward_6;
            this.btnEnd.Location = new System.Drawing.Point(120, 23);
            this.btnEnd.Margin = new System.Windows.Forms.Padding(0);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.PressedEvent = null;
            this.btnEnd.ReleasedEvent = null;
            this.btnEnd.Size = new System.Drawing.Size(24, 24);
            this.btnEnd.TabIndex = 17;
            // 
            // btnRec
            // 
            this.btnRec.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRec.BackColor = System.Drawing.Color.Transparent;
            this.btnRec.ClickEvent = null;
            this.btnRec.Image = global::AudioLib.Properties.Resources.record_inactive_insert;
            this.btnRec.ImageActive = global::AudioLib.Properties.Resources.record_active_insert;
            this.btnRec.ImageInactive = global::AudioLib.Properties.Resources.record_inactive_insert;
            this.btnRec.Location = new System.Drawing.Point(144, 23);
            this.btnRec.Margin = new System.Windows.Forms.Padding(0);
            this.btnRec.Name = "btnRec";
            this.btnRec.PressedEvent = null;
            this.btnRec.ReleasedEvent = null;
            this.btnRec.Size = new System.Drawing.Size(24, 24);
            this.btnRec.TabIndex = 22;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.panel1);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(347, 24);
            this.flowLayoutPanel2.TabIndex = 26;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.lblPositionAndTime);
            this.panel1.Controls.Add(this.trackBar1);
            this.panel1.Location = new System.Drawing.Point(172, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(175, 24);
            this.panel1.TabIndex = 24;
            // 
            // GuiInputDevice
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutPanel2);
            this.Name = "GuiInputDevice";
            this.Size = new System.Drawing.Size(347, 24);
            this.Load += new System.EventHandler(this.AudioControlGui_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionAndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnLoadAudio)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
