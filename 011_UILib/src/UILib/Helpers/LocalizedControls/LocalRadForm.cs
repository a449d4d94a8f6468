/*
 * Base Telerik form that takes its right-to-left setting from CtrHelper.MasterRightToLeft when it
 * is built. On load, a form set to right-to-left has its layout mirrored by
 * RightToLeftHelper.ApplyRTL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace UILib.Helpers.LocalizedControls
{
  public class LocalRadForm : RadForm
  {
    /// <summary>
    /// Set before ApplyRTL so a second OnLoad does not mirror the layout back again.
    /// </summary>
    public bool mIveBeenFlipped = false;

    private System.ComponentModel.IContainer components;

    public LocalRadForm()
      : base()
    {
      this.InitializeComponent();
      // Set after InitializeComponent, which leaves RightToLeft at its default.
      this.RightToLeft = CtrHelper.MasterRightToLeft;
    }



    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if ((this.RightToLeft == RightToLeft.Yes) && !mIveBeenFlipped)
      {
        mIveBeenFlipped = true;
        RightToLeftHelper.ApplyRTL(this);
      }
    }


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
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(292, 266);
      this.Name = "LocalRadForm";
      this.RootElement.ApplyShapeToControl = true;
      this.Text = "LocalRadForm";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
