/*
 * A modal PACS login form that shows a message, a user name and a masked password. It closes with
 * OK or Cancel through its buttons, Enter or Escape. A static counter shared by all instances
 * rises when a dialog is shown and falls when it closes, so IsLoginDialogShown reports whether any
 * login dialog is open. Only the three-argument constructor hooks the counter handlers, and
 * Dispose unhooks them.
 */
using System;
using System.Linq;
using UILib;
using System.Windows.Forms;

namespace PACSIntegrationFramework.Base
{
	/// <summary>
	/// Summary description for Login form.
	/// </summary>
	public class PACSLoginDialog : UILib.Helpers.LocalizedControls.LocalRadForm
	{
		private static int mLoginDialogShown = 0;
		public static bool IsLoginDialogShown {  get => mLoginDialogShown > 0; }
		private System.ComponentModel.IContainer components;
		private Telerik.WinControls.UI.RadLabel lblUser;
		private Telerik.WinControls.UI.RadLabel lblPassword;
		public UILib.Controls.TTextbox txtUserName;
		public UILib.Controls.TTextbox txtPassword;
		private Telerik.WinControls.UI.RadButton btnOk;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private Telerik.WinControls.UI.RadLabel lblMessage;

		public PACSLoginDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		/// <summary>
		/// aPass is turned into a char array for the secure textbox helper, so it must not be null.
		/// </summary>
		public PACSLoginDialog(string aUser, string aPass, string aMessage)
			: this()
		{
			txtUserName.Text = aUser;
			txtPassword.SecureTextBoxHelper.SetPasswordText(aPass.ToArray());
			lblMessage.Text = aMessage;
			StartPosition = FormStartPosition.CenterScreen;
			ShowIcon = false;
			// TopMost, together with BringToFront on Shown, keeps the dialog above other windows.
			TopMost = true;
			Shown += new EventHandler(PACSLoginDialog_Shown);
			FormClosed += new FormClosedEventHandler(PACSLoginDialog_FormClosed);
		}

		private void PACSLoginDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			mLoginDialogShown--;
		}

		private void PACSLoginDialog_Shown(object sender, EventArgs e)
		{
			BringToFront();
			mLoginDialogShown++;
		}

		/// <summary>
		/// Shows the form modally, owned by aParent when it is a WinForms Control and with no owner
		/// otherwise.
		/// </summary>
		public DialogResult ShowMe(object aParent)
		{
			Control c = aParent as Control;
			if (c != null)
				return ShowDialog(aParent as Control);
			else
				return ShowDialog();
		}
		public string UserName
		{
			get { return txtUserName.Text; }
		}
		public string Password
		{
			get { return txtPassword.Text; }
		}

		public void CallDispose()
		{
			Dispose();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The handlers are detached on every dispose path, whether or not disposing is true.
			Shown -= new EventHandler(PACSLoginDialog_Shown);
			FormClosed -= new FormClosedEventHandler(PACSLoginDialog_FormClosed);
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblUser = new Telerik.WinControls.UI.RadLabel();
			this.lblPassword = new Telerik.WinControls.UI.RadLabel();
			this.txtUserName = new UILib.Controls.TTextbox();
			this.txtPassword = new UILib.Controls.TTextbox();
			this.btnOk = new Telerik.WinControls.UI.RadButton();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.lblMessage = new Telerik.WinControls.UI.RadLabel();
			((System.ComponentModel.ISupportInitialize)(this.lblUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(32, 65);
			this.lblUser.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(53, 22);
			this.lblUser.TabIndex = 0;
			this.lblUser.Text = "User ID";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(32, 110);
			this.lblPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(66, 22);
			this.lblPassword.TabIndex = 1;
			this.lblPassword.Text = "Password";
			// 
			// txtUserName
			// 
			this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtUserName.AutoSize = false;			//hack needed for now
			((Telerik.WinControls.UI.RadTextBoxElement)(this.txtUserName.TextBoxElement)).AutoSize = false;
			((Telerik.WinControls.UI.RadTextBoxElement)(this.txtUserName.TextBoxElement)).AllowResize = false;
			((Telerik.WinControls.UI.RadTextBoxItem)(this.txtUserName.TextBoxElement.TextBoxItem)).ResizeMode = Telerik.WinControls.Primitives.TextResizeMode.None;


			this.txtUserName.Location = new System.Drawing.Point(136, 65);
			this.txtUserName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(413, 25);
			this.txtUserName.TabIndex = 2;

			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword.AutoSize = false;			//hack needed for now
			((Telerik.WinControls.UI.RadTextBoxElement)(this.txtPassword.TextBoxElement)).AutoSize = false;
			((Telerik.WinControls.UI.RadTextBoxElement)(this.txtPassword.TextBoxElement)).AllowResize = false;
			((Telerik.WinControls.UI.RadTextBoxItem)(this.txtPassword.TextBoxElement.TextBoxItem)).ResizeMode = Telerik.WinControls.Primitives.TextResizeMode.None;

			this.txtPassword.Location = new System.Drawing.Point(136, 110);
			this.txtPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(413, 25);
			this.txtPassword.TabIndex = 3;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(341, 159);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 28);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(449, 159);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 28);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.AutoSize = false;
			this.lblMessage.Location = new System.Drawing.Point(32, 16);
			this.lblMessage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(517, 20);
			this.lblMessage.TabIndex = 6;
			// 
			// PACSLoginDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(598, 222);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(606, 252);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(606, 252);
			this.Name = "PACSLoginDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.MaxSize = new System.Drawing.Size(606, 252);
			this.Text = "PACS Login";
			((System.ComponentModel.ISupportInitialize)(this.lblUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
