namespace UILib.Controls
{
    partial class LogTextBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtLogTextBoxHistory = new System.Windows.Forms.RichTextBox();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.txtLogTextBoxInput = new UILib.Controls.SpellCheck.SentryEnabledRichTextBox();
            this.btnAutoText = new Telerik.WinControls.UI.RadButton();
            this.txtNoHistory = new System.Windows.Forms.RichTextBox();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.txtTextBoxOnly = new UILib.Controls.SpellCheck.SentryEnabledRichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            this.radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            this.txtLogTextBoxInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLogTextBoxHistory
            // 
            this.txtLogTextBoxHistory.BackColor = System.Drawing.Color.Coral;
            this.txtLogTextBoxHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLogTextBoxHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLogTextBoxHistory.Location = new System.Drawing.Point(0, 65);
            this.txtLogTextBoxHistory.MaxLength = 256;
            this.txtLogTextBoxHistory.Name = "txtLogTextBoxHistory";
            this.txtLogTextBoxHistory.ReadOnly = true;
            this.txtLogTextBoxHistory.Size = new System.Drawing.Size(375, 88);
            this.txtLogTextBoxHistory.TabIndex = 1;
            this.txtLogTextBoxHistory.Text = "";
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Controls.Add(this.splitPanel1);
            this.radSplitContainer1.Controls.Add(this.splitPanel2);
            this.radSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radSplitContainer1.Location = new System.Drawing.Point(1, 1);
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer1.Size = new System.Drawing.Size(375, 203);
            this.radSplitContainer1.TabIndex = 2;
            this.radSplitContainer1.TabStop = false;
            this.radSplitContainer1.Text = "radSplitContainer1";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.radSplitContainer1.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // splitPanel1
            // 
            this.splitPanel1.AutoScroll = true;
            this.splitPanel1.Controls.Add(this.txtLogTextBoxHistory);
            this.splitPanel1.Controls.Add(this.txtLogTextBoxInput);
            this.splitPanel1.Controls.Add(this.txtNoHistory);
            this.splitPanel1.Location = new System.Drawing.Point(0, 0);
            this.splitPanel1.Name = "splitPanel1";
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.Size = new System.Drawing.Size(375, 203);
            this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.1714286F);
            this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 36);
            this.splitPanel1.TabIndex = 0;
            this.splitPanel1.TabStop = false;
            this.splitPanel1.Text = "splitPanel";
            // 
            // txtLogTextBoxInput
            // 
            this.txtLogTextBoxInput.AutoWordSelection = true;
            this.txtLogTextBoxInput.BackColor = System.Drawing.Color.LightSalmon;
            this.txtLogTextBoxInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLogTextBoxInput.Controls.Add(this.btnAutoText);
            this.txtLogTextBoxInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLogTextBoxInput.Location = new System.Drawing.Point(0, 0);
            this.txtLogTextBoxInput.MaxLength = 256;
            this.txtLogTextBoxInput.MinimumSize = new System.Drawing.Size(0, 40);
            this.txtLogTextBoxInput.Name = "txtLogTextBoxInput";
            this.txtLogTextBoxInput.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtLogTextBoxInput.Size = new System.Drawing.Size(375, 65);
            this.txtLogTextBoxInput.SpellCheckEnabled = false;
            this.txtLogTextBoxInput.TabIndex = 0;
            this.txtLogTextBoxInput.Text = "";
            this.txtLogTextBoxInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtLogTextBoxInput.FontChanged += new System.EventHandler(this.TxtLogTextBoxInput_FontChanged);
            this.txtLogTextBoxInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtLogTextBoxInput_KeyUp);
            // 
            // btnAutoText
            // 
            this.btnAutoText.Location = new System.Drawing.Point(0, 0);
            this.btnAutoText.Name = "btnAutoText";
            this.btnAutoText.Size = new System.Drawing.Size(18, 18);
            this.btnAutoText.TabIndex = 0;
            this.btnAutoText.Visible = false;
            this.btnAutoText.Click += new System.EventHandler(this.AutotextClick);
            // 
            // txtNoHistory
            // 
            this.txtNoHistory.BackColor = System.Drawing.Color.Coral;
            this.txtNoHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNoHistory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtNoHistory.Location = new System.Drawing.Point(0, 153);
            this.txtNoHistory.MaxLength = 256;
            this.txtNoHistory.Name = "txtNoHistory";
            this.txtNoHistory.ReadOnly = true;
            this.txtNoHistory.Size = new System.Drawing.Size(375, 50);
            this.txtNoHistory.TabIndex = 2;
            this.txtNoHistory.Text = "(Previous notes are not shown when multiple worklist rows are selected.)";
            this.txtNoHistory.Visible = false;
            // 
            // splitPanel2
            // 
            this.splitPanel2.AutoScroll = true;
            this.splitPanel2.Collapsed = true;
            this.splitPanel2.Controls.Add(this.txtTextBoxOnly);
            this.splitPanel2.Location = new System.Drawing.Point(0, 144);
            this.splitPanel2.Name = "splitPanel2";
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.Size = new System.Drawing.Size(375, 69);
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, -0.1714286F);
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -36);
            this.splitPanel2.TabIndex = 1;
            this.splitPanel2.TabStop = false;
            this.splitPanel2.Text = "splitPanel2";
            // 
            // txtTextBoxOnly
            // 
            this.txtTextBoxOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTextBoxOnly.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTextBoxOnly.Location = new System.Drawing.Point(0, 0);
            this.txtTextBoxOnly.Name = "txtTextBoxOnly";
            this.txtTextBoxOnly.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtTextBoxOnly.Size = new System.Drawing.Size(373, 69);
            this.txtTextBoxOnly.SpellCheckEnabled = false;
            this.txtTextBoxOnly.TabIndex = 0;
            this.txtTextBoxOnly.Text = "";
            this.txtTextBoxOnly.TextChanged += new System.EventHandler(this.txtTextBoxOnly_TextChanged);
            this.txtTextBoxOnly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTextBoxOnly.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radSplitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(377, 205);
            this.panel1.TabIndex = 3;
            // 
            // LogTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LogTextBox";
            this.Size = new System.Drawing.Size(377, 205);
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            this.radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            this.txtLogTextBoxInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UILib.Controls.SpellCheck.SentryEnabledRichTextBox txtLogTextBoxInput;
        private System.Windows.Forms.RichTextBox txtLogTextBoxHistory;
        private Telerik.WinControls.UI.RadButton btnAutoText;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private UILib.Controls.SpellCheck.SentryEnabledRichTextBox txtTextBoxOnly;
        private System.Windows.Forms.RichTextBox txtNoHistory;
        private System.Windows.Forms.Panel panel1;
    }
}
