/*
 * Shows modal message boxes through the UILib MessageBoxEx dialog and returns the clicked button
 * as a DialogResult. Initialize stores a shared control that acts as the default owner, as the
 * target of the BeginShowMessageBox overloads' BeginInvoke calls, and as the lock object. Every
 * synchronous overload fills in the values it lacks and ends in ShowMessageBox2. The defaults are
 * the product name as caption, the OK button, no icon, Button1 as default and mGuiControl as
 * owner. ShowMessageBox2 marshals to the UI thread when needed, picks a visible owner, builds the
 * dialog and maps its string result back. The BeginShowMessageBox overloads queue the same work on
 * mGuiControl's thread without waiting for the answer, so a control must be stored first.
 */
using System;
using System.Collections;
using System.Drawing;

namespace CommonLib
{
    public class RadMessageBoxHelper
    {
        /// <summary>
        /// Shared owner and marshalling target set by Initialize; ShowMessageBox2 replaces a null
        /// value with a new bare Control so there is always an object to lock on.
        /// </summary>
        private static System.Windows.Forms.Control mGuiControl;

        /// <summary>
        /// Returns the control stored by Initialize, or the placeholder created by ShowMessageBox2;
        /// it is null until one of them has run.
        /// </summary>
        public static System.Windows.Forms.Control GuiControl
        {
            get { return mGuiControl; }
        }
        /// <summary>
        /// The signature matches ShowMessageBox2, so ShowMessageBox2 can re-run itself on the UI
        /// thread through Control.Invoke with the same eight arguments packed in an object array.
        /// </summary>
        public delegate System.Windows.Forms.DialogResult MessageBoxDel(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, WCFClient.ServiceReference.StudyContainer wStudyContainer, System.Collections.Hashtable aTextOverrides);

        /// <summary>
        /// Call this before any BeginShowMessageBox overload, with a control whose window handle
        /// exists, because those overloads call BeginInvoke on the stored control.
        /// </summary>
        public static void Initialize(System.Windows.Forms.Control aControl)
        {
            mGuiControl = aControl;
        }

        /// <summary>
        /// Overloads without an owner use mGuiControl. Missing values default to
        /// Application.ProductName for the caption, OK for the buttons, None for the icon and
        /// Button1 for the default button.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMessageBox(string aMessage, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(mGuiControl, aMessage, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(string aMessage, string aCaption, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(mGuiControl, aMessage, aCaption, System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(mGuiControl, aMessage, aCaption, aButtons, Telerik.WinControls.RadMessageIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(mGuiControl, aMessage, aCaption, aButtons, aIcon, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        /// <summary>
        /// Overloads that take an owner apply the same defaults but pass aControl through;
        /// ShowMessageBox2 may still swap it for a visible form.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(aControl, aMessage, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(aControl, aMessage, aCaption, System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(aControl, aMessage, aCaption, aButtons, Telerik.WinControls.RadMessageIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(aControl, aMessage, aCaption, aButtons, aIcon, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static System.Windows.Forms.DialogResult ShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox(mGuiControl, aMessage, aCaption, aButtons, aIcon, aDefaultButton, aTextOverrides);
        }

        /// <summary>
        /// This is the only synchronous entry that hands a StudyContainer to the dialog, and its
        /// owner is always mGuiControl.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, WCFClient.ServiceReference.StudyContainer wStudyContainer, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox2(mGuiControl, aMessage, aCaption, aButtons, aIcon, aDefaultButton, wStudyContainer, aTextOverrides);
        }

        /// <summary>
        /// Queues ShowMessageBox2 on mGuiControl's thread and returns at once, discarding the
        /// DialogResult. It throws NullReferenceException if no control has been stored yet.
        /// </summary>
        public static void BeginShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, WCFClient.ServiceReference.StudyContainer wStudyContainer, System.Collections.Hashtable aTextOverrides = null)
        {
            mGuiControl.BeginInvoke(new PassStringStringReturnDialogResultDelegateWithContainer(ShowMessageBox2), new object[] { mGuiControl, aMessage, aCaption, aButtons, aIcon, aDefaultButton, wStudyContainer, aTextOverrides });
        }

        /// <summary>
        /// Central container-less overload: it forwards everything to ShowMessageBox2 with a null
        /// StudyContainer.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, System.Collections.Hashtable aTextOverrides = null)
        {
            return ShowMessageBox2(aControl, aMessage, aCaption, aButtons, aIcon, aDefaultButton,null, aTextOverrides);
        }
        /// <summary>
        /// Does the real work and is also the target of the Invoke and BeginInvoke calls, so it can
        /// be entered on any thread.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMessageBox2(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, WCFClient.ServiceReference.StudyContainer wStudyContainer, System.Collections.Hashtable aTextOverrides = null)
        {
            // Trim runs before the thread check, so a null aMessage throws NullReferenceException
            // here, even on a worker thread.
            aMessage = aMessage.Trim();

            // The lock below needs a non-null object, so a placeholder is created on demand. Later
            // calls then use it as the default owner and the BeginInvoke target.
            if (mGuiControl == null)
            {
                mGuiControl = new System.Windows.Forms.Control();
            }
            // Ensures AddButtons always receives a table, even an empty one when no overrides were
            // given.
            if (aTextOverrides == null) aTextOverrides = new Hashtable();
            // When the current thread does not own the first open form, the whole call is re-run
            // synchronously on that form's thread through Invoke, and its result is returned. With
            // no open forms, the dialog is built on the current thread.
            if (System.Windows.Forms.Application.OpenForms.Count > 0 && 
                System.Windows.Forms.Application.OpenForms[0].InvokeRequired)
            {
                return (System.Windows.Forms.DialogResult)System.Windows.Forms.Application.OpenForms[0].Invoke
                    (new MessageBoxDel(ShowMessageBox2), new object[] { aControl, aMessage, aCaption, aButtons, aIcon, aDefaultButton, wStudyContainer, aTextOverrides });
            }
            // Serialises dialog construction across threads that share mGuiControl. A nested call
            // on the same thread is not blocked, because C# lock is re-entrant.
            lock (mGuiControl)
            {
                UILib.MessageBox.MessageBoxExLib.MessageBoxEx wMessageBoxEx = new UILib.MessageBox.MessageBoxExLib.MessageBoxEx();
                wMessageBoxEx.Text = aMessage;
                wMessageBoxEx.mStudyContainer = wStudyContainer;

                // If the owner is a UserControl on a minimized form, that form is restored to
                // Normal so the dialog opens with a visible owner.
                if (aControl is System.Windows.Forms.UserControl)
                {
                    var wControl = (System.Windows.Forms.UserControl)aControl;
                    if (wControl.ParentForm != null && wControl.ParentForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                        wControl.ParentForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }

                // A hidden owner is replaced by the first open form that is visible and belongs to
                // this thread; if no form qualifies, the hidden control is kept. A null owner
                // skips this step and reaches Show as null.
                if (aControl != null && !aControl.Visible)
                {
                    foreach (System.Windows.Forms.Form wForm in System.Windows.Forms.Application.OpenForms)
                    {
                        if(!wForm.InvokeRequired && wForm.Visible)
                        {
                            aControl = wForm;
                            break;
                        }
                    }
                }

                wMessageBoxEx.Caption = aCaption;
                // The font name and size come from the shared BaseStyle settings rather than the
                // dialog's own default.
                wMessageBoxEx.Font = new Font(RadControlsWinFormsApp1.Managers.Styles.BaseStyle.SystemFontName, RadControlsWinFormsApp1.Managers.Styles.BaseStyle.SystemFontSizeInPoints);

                // Icons are mapped by member name, so RadMessageIcon.Error becomes
                // MessageBoxExIcon.Error if that member exists. A name with no counterpart, or a
                // value with no name, throws inside GetName or Parse; the exception is swallowed
                // and the icon stays None.
                UILib.MessageBox.MessageBoxExLib.MessageBoxExIcon wIcon = UILib.MessageBox.MessageBoxExLib.MessageBoxExIcon.None;
                try
                {
                    wIcon = (UILib.MessageBox.MessageBoxExLib.MessageBoxExIcon)Enum.Parse(typeof(UILib.MessageBox.MessageBoxExLib.MessageBoxExIcon), Enum.GetName(typeof(Telerik.WinControls.RadMessageIcon), aIcon));
                }
                catch { }
                wMessageBoxEx.Icon = wIcon;
                // The alert sound plays only when an icon was resolved; a None icon, including one
                // left by a failed mapping, stays silent.
                wMessageBoxEx.PlayAlsertSound = true;
                if (wIcon == UILib.MessageBox.MessageBoxExLib.MessageBoxExIcon.None)
                    wMessageBoxEx.PlayAlsertSound = false;
                wMessageBoxEx.AddButtons(aButtons, aTextOverrides);
                wMessageBoxEx.DefaultButton = aDefaultButton;

                // The result comes back as a string and is compared in lower case, so "Yes" and
                // "YES" both map to DialogResult.Yes.
                string TmpResult =  wMessageBoxEx.Show(aControl);
                if (TmpResult.ToLower() == "yes") return System.Windows.Forms.DialogResult.Yes;
                else if (TmpResult.ToLower() == "no") return System.Windows.Forms.DialogResult.No;
                else if (TmpResult.ToLower() == "abort") return System.Windows.Forms.DialogResult.Abort;
                else if (TmpResult.ToLower() == "cancel") return System.Windows.Forms.DialogResult.Cancel;
                else if (TmpResult.ToLower() == "ignore") return System.Windows.Forms.DialogResult.Ignore;
                else if (TmpResult.ToLower() == "none") return System.Windows.Forms.DialogResult.None;
                else if (TmpResult.ToLower() == "ok") return System.Windows.Forms.DialogResult.OK;
                else if (TmpResult.ToLower() == "retry") return System.Windows.Forms.DialogResult.Retry;

                // Any other string, such as a custom button's result, yields None, the same value
                // as an explicit "none".
                return System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// These fire-and-forget overloads fill in the same defaults and chain down to the
        /// six-argument overload. That overload queues the string-based ShowMessageBox on
        /// mGuiControl's thread.
        /// </summary>
        public static void BeginShowMessageBox(string aMessage, System.Collections.Hashtable aTextOverrides = null)
        {
			BeginShowMessageBox(aMessage, System.Windows.Forms.Application.ProductName, aTextOverrides);
		}
		public static void BeginShowMessageBox(string aMessage, string aCaption, System.Collections.Hashtable aTextOverrides = null)
		{
			BeginShowMessageBox(aMessage, aCaption, System.Windows.Forms.MessageBoxButtons.OK, aTextOverrides);
		}
		public static void BeginShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, System.Collections.Hashtable aTextOverrides = null)
		{
			BeginShowMessageBox(aMessage, aCaption, aButtons, Telerik.WinControls.RadMessageIcon.None, aTextOverrides);
		}
		public static void BeginShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Collections.Hashtable aTextOverrides = null)
		{
			BeginShowMessageBox(aMessage, aCaption, aButtons, aIcon, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
		}
		/// <summary>
		/// BeginInvoke returns immediately, and the queued overload takes no control argument, so
		/// the dialog's owner is mGuiControl.
		/// </summary>
		public static void BeginShowMessageBox(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, System.Collections.Hashtable aTextOverrides = null)
		{
			mGuiControl.BeginInvoke(new PassStringStringReturnDialogResultDelegate(ShowMessageBox), new object[] { aMessage, aCaption, aButtons, aIcon, aDefaultButton, aTextOverrides});
		}
        /// <summary>
        /// These overloads take a control argument but forward only the message, caption, buttons,
        /// icon and default button, so the queued dialog is owned by mGuiControl.
        /// </summary>
        public static void BeginShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, System.Collections.Hashtable aTextOverrides = null)
        {
            BeginShowMessageBox(aMessage, System.Windows.Forms.Application.ProductName, aTextOverrides);
        }
        public static void BeginShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Collections.Hashtable aTextOverrides = null)
        {
            BeginShowMessageBox(aMessage, aCaption, System.Windows.Forms.MessageBoxButtons.OK, aTextOverrides);
        }
        public static void BeginShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, System.Collections.Hashtable aTextOverrides = null)
        {
            BeginShowMessageBox(aMessage, aCaption, aButtons, Telerik.WinControls.RadMessageIcon.None, aTextOverrides);
        }
        public static void BeginShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Collections.Hashtable aTextOverrides = null)
        {
            BeginShowMessageBox(aMessage, aCaption, aButtons, aIcon, System.Windows.Forms.MessageBoxDefaultButton.Button1, aTextOverrides);
        }
        public static void BeginShowMessageBox(System.Windows.Forms.Control aControl, string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, System.Collections.Hashtable aTextOverrides = null)
        {
            mGuiControl.BeginInvoke(new PassStringStringReturnDialogResultDelegate(ShowMessageBox), new object[] { aMessage, aCaption, aButtons, aIcon, aDefaultButton, aTextOverrides });
        }
        /// <summary>
        /// Signature of the string-based ShowMessageBox overload that takes a default button, used
        /// to queue that overload through BeginInvoke.
        /// </summary>
        public delegate System.Windows.Forms.DialogResult PassStringStringReturnDialogResultDelegate(string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, System.Collections.Hashtable aTextOverrides);
        /// <summary>
        /// Matches ShowMessageBox2, so the container overload of BeginShowMessageBox can queue it
        /// with an explicit owner.
        /// </summary>
        public delegate System.Windows.Forms.DialogResult PassStringStringReturnDialogResultDelegateWithContainer(System.Windows.Forms.Control wCtr,string aMessage, string aCaption, System.Windows.Forms.MessageBoxButtons aButtons, Telerik.WinControls.RadMessageIcon aIcon, System.Windows.Forms.MessageBoxDefaultButton aDefaultButton, WCFClient.ServiceReference.StudyContainer aStudyContainer, System.Collections.Hashtable aTextOverrides);
    }
}
