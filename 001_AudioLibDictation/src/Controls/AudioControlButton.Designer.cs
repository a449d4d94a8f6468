namespace AudioLib.Dictation.Controls
{
  partial class AudioControlButton
  {
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnAudioButton = new Telerik.WinControls.UI.RadButton();
      ((System.ComponentModel.ISupportInitialize)(this.btnAudioButton)).BeginInit();
      this.SuspendLayout();
      // 
      // btnAudioButton
      // 
      this.btnAudioButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btnAudioButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
      this.btnAudioButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnAudioButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnAudioButton.Location = new System.Drawing.Point(0, 0);
      this.btnAudioButton.Name = "btnAudioButton";
      this.btnAudioButton.Size = new System.Drawing.Size(24, 24);
      this.btnAudioButton.TabIndex = 0;
      this.btnAudioButton.Click += new System.EventHandler(this.btnAudioButton_Click);
      this.btnAudioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnAudioButton_KeyDown);
      this.btnAudioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnAudioButton_KeyUp);
      this.btnAudioButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAudioButton_MouseDown);
      this.btnAudioButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAudioButton_MouseUp);
      // 
      // AudioControlButton
      // 
      this.Controls.Add(this.btnAudioButton);
      this.Name = "AudioControlButton";
      this.Size = new System.Drawing.Size(24, 24);
      ((System.ComponentModel.ISupportInitialize)(this.btnAudioButton)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
