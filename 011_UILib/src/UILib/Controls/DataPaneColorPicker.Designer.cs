using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Telerik.WinControls.UI;

namespace UILib.Controls
{
    public partial class DataPaneColorPicker : UserControl
    {
        private RadButton radButtonClose;
        private RadLabel radLabel2;
        private RadLabel radLabel1;
        public RColorPicker radColorBoxDataPaneBackground;
        public RColorPicker radColorBoxDataPaneText;
        private System.ComponentModel.IContainer components;
        public event EventHandler ColorChanged;
        private Color mForeColor;
        public Color SelectedForeColor { get { return mForeColor; } }
        private Color mBackColor;
        public Color SelectedBackColor { get { return mBackColor; } }

        public DataPaneColorPicker()
        {
            InitializeComponent();
        }

        private void radColorBoxDataPaneText_ValueChanged(object sender, EventArgs e)
        {
            mForeColor = radColorBoxDataPaneText.Value;
            if (ColorChanged != null)
            {
                ColorChanged.Invoke(this, null);
            }       
        }

        private void radColorBoxDataPaneBackground_ValueChanged(object sender, EventArgs e)
        {
            mBackColor = radColorBoxDataPaneBackground.Value;
            if (ColorChanged != null)
            {
                ColorChanged.Invoke(this, null);
            }  
        }

        private void radButtonClose_Click(object sender, EventArgs e)
        {
            (this.Parent as Form).Close();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radButtonClose = new Telerik.WinControls.UI.RadButton();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radColorBoxDataPaneBackground = new RColorPicker();
            this.radColorBoxDataPaneText = new RColorPicker();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radColorBoxDataPaneBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radColorBoxDataPaneText)).BeginInit();
            this.SuspendLayout();
            // 
            // radButtonClose
            // 
            this.radButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radButtonClose.Location = new System.Drawing.Point(142, 87);
            this.radButtonClose.Name = "radButtonClose";
            this.radButtonClose.Size = new System.Drawing.Size(79, 24);
            this.radButtonClose.TabIndex = 3;
            this.radButtonClose.Text = Lang.ButClose;
            this.radButtonClose.Click += new System.EventHandler(this.radButtonClose_Click);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(12, 47);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(73, 16);
            this.radLabel2.TabIndex = 9;
            this.radLabel2.Text = Lang.Background;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 20);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(34, 16);
            this.radLabel1.TabIndex = 8;
            this.radLabel1.Text = Lang.Text;
            // 
            // radColorBoxDataPaneBackground
            // 
            this.radColorBoxDataPaneBackground.Location = new System.Drawing.Point(87, 45);
            this.radColorBoxDataPaneBackground.Name = "radColorBoxDataPaneBackground";
            this.radColorBoxDataPaneBackground.Padding = new System.Windows.Forms.Padding(1);
            this.radColorBoxDataPaneBackground.RootElement.Padding = new System.Windows.Forms.Padding(1);
            this.radColorBoxDataPaneBackground.Size = new System.Drawing.Size(134, 20);
            this.radColorBoxDataPaneBackground.TabIndex = 1;
            this.radColorBoxDataPaneBackground.Text = "radColorBox2";
            this.radColorBoxDataPaneBackground.Value = System.Drawing.Color.Empty;
            this.radColorBoxDataPaneBackground.ValueChanged += new System.EventHandler(this.radColorBoxDataPaneBackground_ValueChanged);
            // 
            // radColorBoxDataPaneText
            // 
            this.radColorBoxDataPaneText.Location = new System.Drawing.Point(87, 19);
            this.radColorBoxDataPaneText.Name = "radColorBoxDataPaneText";
            this.radColorBoxDataPaneText.Padding = new System.Windows.Forms.Padding(1);
            this.radColorBoxDataPaneText.RootElement.Padding = new System.Windows.Forms.Padding(1);
            this.radColorBoxDataPaneText.Size = new System.Drawing.Size(134, 20);
            this.radColorBoxDataPaneText.TabIndex = 0;
            this.radColorBoxDataPaneText.Text = Lang.Black;
            this.radColorBoxDataPaneText.Value = System.Drawing.Color.Empty;
            this.radColorBoxDataPaneText.ValueChanged += new System.EventHandler(this.radColorBoxDataPaneText_ValueChanged);
            // 
            // DataPaneColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radButtonClose);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radColorBoxDataPaneBackground);
            this.Controls.Add(this.radColorBoxDataPaneText);
            this.Name = "DataPaneColorPicker";
            this.Size = new System.Drawing.Size(230, 114);
            ((System.ComponentModel.ISupportInitialize)(this.radButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radColorBoxDataPaneBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radColorBoxDataPaneText)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
