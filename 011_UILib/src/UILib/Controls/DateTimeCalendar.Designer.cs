namespace UILib.Controls
{
    partial class DateTimeCalendar
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeCalendar));
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.mcalDay = new System.Windows.Forms.MonthCalendar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.pnlTimePicker = new System.Windows.Forms.Panel();
            this.lblMessage = new Telerik.WinControls.UI.RadLabel();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlClose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.pnlTimePicker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // dtTime
            // 
            this.dtTime.CustomFormat = "h:mm tt";
            this.dtTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTime.Location = new System.Drawing.Point(66, 0);
            this.dtTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtTime.Name = "dtTime";
            this.dtTime.ShowUpDown = true;
            this.dtTime.Size = new System.Drawing.Size(98, 23);
            this.dtTime.TabIndex = 7;
            this.dtTime.ValueChanged += new System.EventHandler(this.dtTime_ValueChanged);
            // 
            // mcalDay
            // 
            this.mcalDay.Location = new System.Drawing.Point(0, 38);
            this.mcalDay.Margin = new System.Windows.Forms.Padding(0);
            this.mcalDay.MaxSelectionCount = 1;
            this.mcalDay.Name = "mcalDay";
            this.mcalDay.TabIndex = 6;
            this.mcalDay.RightToLeftLayout = true;
            this.mcalDay.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.mcalDay_DateSelected);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.pnlClose);
            this.flowLayoutPanel1.Controls.Add(this.lblMessage);
            this.flowLayoutPanel1.Controls.Add(this.mcalDay);
            this.flowLayoutPanel1.Controls.Add(this.pnlTimePicker);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(227, 226);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // pnlClose
            // 
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Location = new System.Drawing.Point(0, 0);
            this.pnlClose.Margin = new System.Windows.Forms.Padding(0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(227, 16);
            this.pnlClose.TabIndex = 9;
            this.pnlClose.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.ImageScalingSize = new System.Drawing.Size(15, 15);
            this.btnClose.Location = new System.Drawing.Point(206, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(15, 15);
            this.btnClose.TabIndex = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTimePicker
            // 
            this.pnlTimePicker.Controls.Add(this.dtTime);
            this.pnlTimePicker.Location = new System.Drawing.Point(0, 200);
            this.pnlTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTimePicker.Name = "pnlTimePicker";
            this.pnlTimePicker.Size = new System.Drawing.Size(224, 26);
            this.pnlTimePicker.TabIndex = 8;
            this.pnlTimePicker.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = false;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Location = new System.Drawing.Point(3, 19);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(221, 16);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DateTimeCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DateTimeCalendar";
            this.Size = new System.Drawing.Size(227, 226);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlClose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.pnlTimePicker.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DateTimePicker dtTime;
        private System.Windows.Forms.MonthCalendar mcalDay;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pnlTimePicker;
        private System.Windows.Forms.Panel pnlClose;
        private Telerik.WinControls.UI.RadButton btnClose;
        private Telerik.WinControls.UI.RadLabel lblMessage;
    }
}
