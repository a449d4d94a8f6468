using PIA.SpMikeCtrl;
using AudioLib.Dictation.Devices;

namespace AudioLib.Dictation.Controls
{
    partial class FootPedalAssignment
    {
        /// <summary>
        /// Builds the pedal lists and follows the SpeechMike control: a device connecting or
        /// disconnecting rebuilds the panel, and a pedal press highlights its list.
        /// </summary>
        public FootPedalAssignment()
        {
            InitializeComponent();
            mInitialPedalFunction = new spmControlDeviceEvent[4];
            mSaveToCurrentUser = true;
            InitializeLocalization();

            ZentevikInputDevice.DeviceConnectedEvent += ZentevikInputDevice_DeviceConnectedEvent;
            ZentevikInputDevice.DeviceDisconnectedEvent += ZentevikInputDevice_DeviceDisconnectedEvent;
            if (ZentevikInputDevice.mSpeechMikeControl != null)
                ZentevikInputDevice.mSpeechMikeControl.SPMEventButton += mSpeechMikeControl_SPMEventButton;
        }

        /// <summary>
        /// Leaves the SpeechMike events, then disposes the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ZentevikInputDevice.DeviceConnectedEvent -= ZentevikInputDevice_DeviceConnectedEvent;
                ZentevikInputDevice.DeviceDisconnectedEvent -= ZentevikInputDevice_DeviceDisconnectedEvent;
                if (ZentevikInputDevice.mSpeechMikeControl != null)
                    ZentevikInputDevice.mSpeechMikeControl.SPMEventButton -= mSpeechMikeControl_SPMEventButton;
                if (components != null)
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
            this.pnlNoDevicePresent = new Telerik.WinControls.UI.RadPanel();
            this.lblScreenMessage = new Telerik.WinControls.UI.RadLabel();
            this.btnGetEventsFromDevice = new Telerik.WinControls.UI.RadButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.mPedal1DropDownList = new UILib.Controls.RDropDownBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.mPedal2DropDownList = new UILib.Controls.RDropDownBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.mPedal3DropDownList = new UILib.Controls.RDropDownBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.mPedal4DropDownList = new UILib.Controls.RDropDownBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPedalFunctions)).BeginInit();
            this.pnlPedalFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNoDevicePresent)).BeginInit();
            this.pnlNoDevicePresent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblScreenMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetEventsFromDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPedalFunctions
            // 
            this.pnlPedalFunctions.Controls.Add(this.radLabel1);
            this.pnlPedalFunctions.Controls.Add(this.mPedal1DropDownList);
            this.pnlPedalFunctions.Controls.Add(this.radLabel2);
            this.pnlPedalFunctions.Controls.Add(this.mPedal2DropDownList);
            this.pnlPedalFunctions.Controls.Add(this.radLabel3);
            this.pnlPedalFunctions.Controls.Add(this.mPedal3DropDownList);
            this.pnlPedalFunctions.Controls.Add(this.radLabel4);
            this.pnlPedalFunctions.Controls.Add(this.mPedal4DropDownList);
            this.pnlPedalFunctions.Controls.Add(this.btnGetEventsFromDevice);
            this.pnlPedalFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPedalFunctions.Location = new System.Drawing.Point(0, 0);
            this.pnlPedalFunctions.Name = "pnlPedalFunctions";
            this.pnlPedalFunctions.Padding = new System.Windows.Forms.Padding(5);
            this.pnlPedalFunctions.Size = new System.Drawing.Size(352, 160);
            this.pnlPedalFunctions.TabIndex = 0;
            this.pnlPedalFunctions.Text = "Pedal Functions";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radLabel1.Location = new System.Drawing.Point(10, 13);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(130, 17);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Pedal 1";
            // 
            // mPedal1DropDownList
            // 
            this.mPedal1DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mPedal1DropDownList.Location = new System.Drawing.Point(146, 10);
            this.mPedal1DropDownList.Name = "mPedal1DropDownList";
            this.mPedal1DropDownList.Size = new System.Drawing.Size(198, 20);
            this.mPedal1DropDownList.TabIndex = 2;
            this.mPedal1DropDownList.SelectedValueChanged += new System.EventHandler(this.mPedalDropDownList_SelectedValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radLabel2.Location = new System.Drawing.Point(10, 41);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(130, 17);
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "Pedal 2";
            // 
            // mPedal2DropDownList
            // 
            this.mPedal2DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mPedal2DropDownList.Location = new System.Drawing.Point(146, 38);
            this.mPedal2DropDownList.Name = "mPedal2DropDownList";
            this.mPedal2DropDownList.Size = new System.Drawing.Size(198, 20);
            this.mPedal2DropDownList.TabIndex = 4;
            this.mPedal2DropDownList.SelectedValueChanged += new System.EventHandler(this.mPedalDropDownList_SelectedValueChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radLabel3.Location = new System.Drawing.Point(10, 69);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(130, 17);
            this.radLabel3.TabIndex = 5;
            this.radLabel3.Text = "Pedal 3";
            // 
            // mPedal3DropDownList
            // 
            this.mPedal3DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mPedal3DropDownList.Location = new System.Drawing.Point(146, 66);
            this.mPedal3DropDownList.Name = "mPedal3DropDownList";
            this.mPedal3DropDownList.Size = new System.Drawing.Size(198, 20);
            this.mPedal3DropDownList.TabIndex = 6;
            this.mPedal3DropDownList.SelectedValueChanged += new System.EventHandler(this.mPedalDropDownList_SelectedValueChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radLabel4.Location = new System.Drawing.Point(10, 97);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(130, 17);
            this.radLabel4.TabIndex = 7;
            this.radLabel4.Text = "Pedal 4";
            // 
            // mPedal4DropDownList
            // 
            this.mPedal4DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mPedal4DropDownList.Location = new System.Drawing.Point(146, 94);
            this.mPedal4DropDownList.Name = "mPedal4DropDownList";
            this.mPedal4DropDownList.Size = new System.Drawing.Size(198, 20);
            this.mPedal4DropDownList.TabIndex = 8;
            this.mPedal4DropDownList.SelectedValueChanged += new System.EventHandler(this.mPedalDropDownList_SelectedValueChanged);
            // 
            // btnGetEventsFromDevice
            // 
            this.btnGetEventsFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetEventsFromDevice.Location = new System.Drawing.Point(224, 125);
            this.btnGetEventsFromDevice.Name = "btnGetEventsFromDevice";
            this.btnGetEventsFromDevice.Size = new System.Drawing.Size(120, 24);
            this.btnGetEventsFromDevice.TabIndex = 9;
            this.btnGetEventsFromDevice.Text = "Get from device";
            this.btnGetEventsFromDevice.Click += new System.EventHandler(this.btnGetEventsFromDevice_Click);
            // 
            // pnlNoDevicePresent
            // 
            this.pnlNoDevicePresent.Controls.Add(this.lblScreenMessage);
            this.pnlNoDevicePresent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNoDevicePresent.Location = new System.Drawing.Point(0, 0);
            this.pnlNoDevicePresent.Name = "pnlNoDevicePresent";
            this.pnlNoDevicePresent.Size = new System.Drawing.Size(352, 160);
            this.pnlNoDevicePresent.TabIndex = 1;
            this.pnlNoDevicePresent.Visible = false;
            // 
            // lblScreenMessage
            // 
            this.lblScreenMessage.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblScreenMessage.Location = new System.Drawing.Point(10, 13);
            this.lblScreenMessage.Name = "lblScreenMessage";
            this.lblScreenMessage.Size = new System.Drawing.Size(200, 17);
            this.lblScreenMessage.TabIndex = 0;
            this.lblScreenMessage.Text = "No supported devices connected";
            // 
            // FootPedalAssignment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPedalFunctions);
            this.Controls.Add(this.pnlNoDevicePresent);
            this.Name = "FootPedalAssignment";
            this.Size = new System.Drawing.Size(352, 160);
            this.Load += new System.EventHandler(this.FootPedalAssignment_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPedalFunctions)).EndInit();
            this.pnlPedalFunctions.ResumeLayout(false);
            this.pnlPedalFunctions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNoDevicePresent)).EndInit();
            this.pnlNoDevicePresent.ResumeLayout(false);
            this.pnlNoDevicePresent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblScreenMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGetEventsFromDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
