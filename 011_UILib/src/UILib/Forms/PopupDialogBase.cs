/*
 * Base form for modal popups that hands content awareness between the popup and its owner. When
 * the popup gains focus, the owner is deactivated and the form's IContentAwareControl children are
 * activated; on close, the children are deactivated and the owner is reactivated. The constructor
 * fixes the frame style and adds a hidden microphone label. The ControlAdded handler makes the
 * form resizable when a stretching child arrives and maps a Close or Cancel button to the Escape
 * key. Two static events let outside code follow every popup opening and closing.
 */
using UILib.ValidationHelpers;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UILib.Helpers.LocalizedControls;
using UILib.Components;
using UILib.Controls;
using Telerik.WinControls.UI;
using UILib.Interfaces;
using UILib.Helpers;
using UILib.Properties;

namespace UILib.Forms
{
    public class PopupDialogBase : LocalRadForm
    {
        /// <summary>
        /// Owner passed to the constructor. It is cast to Control wherever it is used, and its
        /// Parent decides whether activation is handed back to it.
        /// </summary>
        public IWin32Window mOwner;
        /// <summary>
        /// Static, so one subscription hears the Load and FormClosed of every popup; the sender is
        /// the popup and the event args are null.
        /// </summary>
        public static event EventHandler PopUpFormOpen;
        public static event EventHandler PopUpFormClosed;
        public Label mVoiceCommandLabel;
        /// <summary>
        /// Set once the form has closed, so later Activated or Deactivate events no longer touch
        /// the children or the owner.
        /// </summary>
        private bool IsClosed = false;
        private System.ComponentModel.IContainer components;
        public UILib.Components.ExtendedErrorProvider extendedErrorProvider1;
        private UILib.Components.ControlIntercept controlIntercept1;

        public PopupDialogBase() : this(null)
        {
        }

        public PopupDialogBase(IWin32Window owner)
        {
            InitializeComponent();

            // Owner, frame and label setup are skipped in the designer, so designed subclasses
            // show only their designed layout there.
            if (DesignerMode.IsDesignerMode == false)
            {
                mOwner = owner;
                MinimizeBox = false;
                MaximizeBox = false;
                FormBorderStyle = FormBorderStyle.Fixed3D;
                StartPosition = FormStartPosition.CenterParent;

                if(mVoiceCommandLabel == null)
                {
                    mVoiceCommandLabel = new Label();
                }

                mVoiceCommandLabel.Image = Resources.microphone;
                mVoiceCommandLabel.AutoSize = true;
                mVoiceCommandLabel.Text = "   ";
                mVoiceCommandLabel.Dock = DockStyle.Right;
                mVoiceCommandLabel.Padding = new Padding(0, 4, 10, 0);
                // Added after Dock is set to Right, so the ControlAdded handler sees no Fill dock
                // and keeps the form fixed-size; the label stays hidden until other code shows it.
                this.Controls.Add(mVoiceCommandLabel);
                mVoiceCommandLabel.Visible = false;
            }
        }

        /// <summary>
        /// Runs for each control added directly to the form's Controls and looks at the control as
        /// it is at that moment. A grid, a Fill-docked control or one anchored on all four sides
        /// makes the form resizable and maximizable. A RadButton whose text then matches the
        /// localized close or cancel text becomes the CancelButton, so Escape triggers it.
        /// </summary>
        private void PopupDialog_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is RGridView || e.Control.Dock == DockStyle.Fill || e.Control.Anchor == (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right))
            {
                MaximizeBox = true;
                FormBorderStyle = FormBorderStyle.Sizable;
            }

            if (e.Control is RadButton)
            {
                if (e.Control.Text == Localization.Lang.ButClose || e.Control.Text == Localization.Lang.Cancel)
                {
                    this.CancelButton = (RadButton)e.Control;
                }
            }
        }

        private void PopupDialogBase_Load(object sender, EventArgs e)
        {
            if (PopUpFormOpen != null)
            {
                PopUpFormOpen(this, null);
            }
        }

        /// <summary>
        /// Order matters here: children are deactivated through the Deactivate handler before
        /// IsClosed is set, because that handler returns at once when IsClosed is true. The owner
        /// is then reactivated, directly if it is an IContentAwareControl, otherwise through
        /// IApplicationCommandAndControl. This is skipped if the owner is disposed or sits inside
        /// another popup.
        /// </summary>
        private void PopupDialogBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (PopUpFormClosed != null)
            {
                PopUpFormClosed(this, null);
            }

            //Activate Owner
            //Deactivate any controls that need it first
            PopupDialogBase_Deactivate(this, null);
            IsClosed = true;

            if (mOwner != null)
            {
                if (!(mOwner as Control).IsDisposed && !(mOwner as Control).Disposing)
                {
                    if (mOwner is IContentAwareControl && !((mOwner as Control).Parent is PopupDialogBase))
                    {
                        (mOwner as IContentAwareControl).Activate();
                    }
                    else if (mOwner is IApplicationCommandAndControl && !((mOwner as Control).Parent is PopupDialogBase))
                    {
                        (mOwner as IApplicationCommandAndControl).ActivateIContentAwareControl();
                    }
                }
            }
        }

        private void PopupDialogBase_Deactivate(object sender, EventArgs e)
        {
            if (IsClosed == true)
                return;

            //Deactivate children
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is IContentAwareControl)
                {
                    (ctrl as IContentAwareControl).Deactivate();
                }
            }
        }

        /// <summary>
        /// Mirror of the close path: the owner is deactivated first, then every direct child
        /// implementing IContentAwareControl is activated. Only the form's top-level Controls are
        /// walked, not nested ones.
        /// </summary>
        private void PopupDialogBase_Activated(object sender, EventArgs e)
        {
            if (IsClosed == true)
                return;

            if (mOwner != null)
            {
                //DEactivate own
                if (!(mOwner as Control).IsDisposed && !(mOwner as Control).Disposing)
                {
                    if (mOwner != null && mOwner is IContentAwareControl && !((mOwner as Control).Parent is PopupDialogBase))
                    {
                        (mOwner as IContentAwareControl).Deactivate();
                    }
                    else if (mOwner != null && mOwner is IApplicationCommandAndControl && !((mOwner as Control).Parent is PopupDialogBase))
                    {
                        (mOwner as IApplicationCommandAndControl).DeactivateIContentAwareControl();
                    }
                }
            }

            //Activate children
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is IContentAwareControl)
                {
                    (ctrl as IContentAwareControl).Activate();
                }
            }
        }

        /// <summary>
        /// controlIntercept1 is disposed whatever the disposing flag says and is then nulled, so a
        /// second Dispose call skips it; the components container is released only on a managed
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (controlIntercept1 != null)
            {
                controlIntercept1.Dispose();
                controlIntercept1 = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built setup. The error provider and the control intercept are registered in
        /// components so that Dispose releases them, and the five form event handlers above are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupDialogBase));
            this.extendedErrorProvider1 = new UILib.Components.ExtendedErrorProvider(this.components);
            this.controlIntercept1 = new UILib.Components.ControlIntercept(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.extendedErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // extendedErrorProvider1
            // 
            this.extendedErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.extendedErrorProvider1.ContainerControl = this;
            this.extendedErrorProvider1.DefaultPracticeCode = null;
            this.extendedErrorProvider1.ErrorDropDown = null;
            this.extendedErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("extendedErrorProvider1.Icon")));
            this.extendedErrorProvider1.RightToLeft = true;
            // 
            // controlIntercept1
            // 
            this.controlIntercept1.ContainerControl = this;
            // 
            // PopupDialogBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(822, 396);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PopupDialogBase";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "";
            this.Activated += new System.EventHandler(this.PopupDialogBase_Activated);
            this.Deactivate += new System.EventHandler(this.PopupDialogBase_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PopupDialogBase_FormClosed);
            this.Load += new System.EventHandler(this.PopupDialogBase_Load);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.PopupDialog_ControlAdded);
            ((System.ComponentModel.ISupportInitialize)(this.extendedErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
