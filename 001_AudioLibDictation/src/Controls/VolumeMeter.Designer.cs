namespace AudioLib.Dictation.Controls
{
  partial class VolumeMeter
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.radProgressBar1 = new Telerik.WinControls.UI.RadProgressBar();
      ((System.ComponentModel.ISupportInitialize)(this.radProgressBar1)).BeginInit();
      this.SuspendLayout();
      // 
      // radProgressBar1
      // 
      this.radProgressBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.radProgressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radProgressBar1.ImageIndex = -1;
      this.radProgressBar1.ImageKey = "";
      this.radProgressBar1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.radProgressBar1.Location = new System.Drawing.Point(0, 0);
      this.radProgressBar1.Maximum = 80;
      this.radProgressBar1.Minimum = 20;
      this.radProgressBar1.Name = "radProgressBar1";
      this.radProgressBar1.SeparatorColor1 = System.Drawing.Color.WhiteSmoke;
      this.radProgressBar1.SeparatorColor2 = System.Drawing.Color.WhiteSmoke;
      this.radProgressBar1.SeparatorColor3 = System.Drawing.Color.WhiteSmoke;
      this.radProgressBar1.SeparatorColor4 = System.Drawing.Color.WhiteSmoke;
      this.radProgressBar1.Size = new System.Drawing.Size(150, 14);
      this.radProgressBar1.TabIndex = 0;
      this.radProgressBar1.Value1 = 20;
      this.radProgressBar1.Value2 = 20;
      // 
      // VolumeMeter
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.radProgressBar1);
      this.Name = "VolumeMeter";
      this.Size = new System.Drawing.Size(150, 14);
      ((System.ComponentModel.ISupportInitialize)(this.radProgressBar1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private Telerik.WinControls.UI.RadProgressBar radProgressBar1;

  }
}
