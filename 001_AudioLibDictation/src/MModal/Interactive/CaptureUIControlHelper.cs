/*
 * Opens modal popup dialogs that host capture UI controls (dictionary editor, command browser,
 * dictation/correction view and microphone tools), each bound to an InteractiveDevice's
 * recognizer, user manager and user settings. Most public entry points first check InvokeRequired
 * and, when called off the device's UI thread, re-post themselves with BeginInvoke and return.
 * ShowCaptureUIHelperForm wraps the control in a 500x500 PopupDialogBase, titles it by control
 * type, shows it modally and disposes it. The microphone tools store the device in a static field
 * so the shared FormClosed handler can re-enable CDS editor dictation, save and apply user
 * settings, and then raise MicrophoneGainWizardClosed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AnyModalCaptureUILib;
using AudioLib.Dictation.Devices;
using CommonLib;
using CommonLib.Configuration;
using DesktopDictation.NotificationDisplay;
using Localization;
using RadControlsWinFormsApp1.Managers;
using UILib;
using UILib.Forms;
using UILib.Helpers;
using WCFClient;
using Notification = DesktopDictation.NotificationDisplay.Notification;
using UserManager = AnyModalCaptureUILib.UserManager;

namespace AudioLib.Dictation.MModal.Interactive
{
    public static class CaptureUIControlHelper
    {
        /// <summary>
        /// Device from the most recent microphone wizard or selection call. The FormClosed handler
        /// reads it, and each new call overwrites it, so a close acts on whichever device opened a
        /// tools form last. It is never cleared.
        /// </summary>
        private static InteractiveDevice mInteractiveDevice;

        /// <summary>
        ///  Used when calling ShowDictaionaryControl
        /// </summary>
        /// <param name="aInteractiveDevice"></param>
        public delegate void ShowDialogDelegate(InteractiveDevice aInteractiveDevice);

        /// <summary>
        ///  Called from main MModal API form (InteractiveDevice.cs) to show the dictionary with default properties
        /// </summary>
        /// <param name="aInteractiveDevice"></param>
        public static void ShowDictationaryControl(InteractiveDevice aInteractiveDevice)
        {
            // BeginInvoke queues the call and returns at once, so an off-thread caller does not
            // wait for the dialog and gets no result from it.
            if (aInteractiveDevice.InvokeRequired == true)
            {
                aInteractiveDevice.BeginInvoke(new ShowDialogDelegate(ShowDictationaryControl), new object[1] { aInteractiveDevice });
                return;
            }

            AnyModalCaptureUI wAnyModalCaptureUI = new AnyModalCaptureUI();

            DictionaryControl wDictionaryControl = wAnyModalCaptureUI.constructDictionaryControl();
            // This replaces the static notification display each time the dialog opens, so
            // whatever display was set before is lost.
            Notification.NotificationDisplay = new DefaultNotificationDisplay();

            // Pass recognizer to give dictionary access to recognizer's dictionary
            wDictionaryControl.setRecognizer(aInteractiveDevice.mASyncRecognizer, aInteractiveDevice.UserManager, aInteractiveDevice.UserSettings);

            // The owner window comes from the device's AudioControl. Without one the dialog opens
            // unowned.
            if (aInteractiveDevice.AudioControl != null)
            {
                ShowCaptureUIHelperForm(wDictionaryControl, aInteractiveDevice.AudioControl.Owner);
            }
            else
            {
                ShowCaptureUIHelperForm(wDictionaryControl, null);
            }
        }

        /// <summary>
        /// Unlike the other entry points, this one has no InvokeRequired check, so it must already
        /// run on the UI thread. It binds the dictionary to the settings for aUserKey instead of
        /// the device's current UserSettings, and uses the caller's owner window.
        /// </summary>
        public static void ShowDictationaryControlForUser(InteractiveDevice aInteractiveDevice, int aUserKey, IWin32Window aOwner)
        {
            AnyModalCaptureUI wAnyModalCaptureUI = new AnyModalCaptureUI();

            DictionaryControl wDictionaryControl = wAnyModalCaptureUI.constructDictionaryControl();
            Notification.NotificationDisplay = new DefaultNotificationDisplay();

            // Pass recognizer to give dictionary access to recognizer's dictionary
            wDictionaryControl.setRecognizer(aInteractiveDevice.mASyncRecognizer, aInteractiveDevice.UserManager, aInteractiveDevice.GetUserSettingsFromUserKey(aUserKey));

            ShowCaptureUIHelperForm(wDictionaryControl, aOwner);
        }

        /// <summary>
        /// Raised with a null sender and null args after either microphone form closes, whether or
        /// not a device was stored.
        /// </summary>
        public static event EventHandler MicrophoneGainWizardClosed;

        public static void ShowMicrophoneGainWizard(InteractiveDevice aInteractiveDevice)
        {
            // A null device is ignored silently, before any thread check.
            if (aInteractiveDevice == null)
            {
                return;
            }

            // Check whether on underlying form's ui thread
            if (aInteractiveDevice.InvokeRequired == true)
            {
                aInteractiveDevice.BeginInvoke(new ShowDialogDelegate(ShowMicrophoneGainWizard), new object[1] { aInteractiveDevice });
                return;
            }

            // Stored before the form is shown so that wToolsFormCollection_FormClosed can reach
            // the device after the user closes it.
            mInteractiveDevice = aInteractiveDevice;

            AnyModalCaptureUI wAnyModalCaptureUI = new AnyModalCaptureUI();

            ToolsFormCollection wToolsFormCollection = wAnyModalCaptureUI.constructToolsFormCollection();
            // Only the recognizer comes from the argument. The user manager, settings and
            // recording control come from InteractiveDevice.Instance, so the two are expected to
            // be the same device.
            wToolsFormCollection.SetRecognizer(mInteractiveDevice.mASyncRecognizer, InteractiveDevice.Instance.UserManager, InteractiveDevice.Instance.UserSettings);
            wToolsFormCollection.SetRecordingControl(InteractiveDevice.Instance.mRecordingControl);

            // Detaching before attaching keeps the handler attached at most once, even if
            // constructToolsFormCollection returns an object that was wired before.
            wToolsFormCollection.FormClosed -= wToolsFormCollection_FormClosed;
            wToolsFormCollection.FormClosed += wToolsFormCollection_FormClosed;

            wToolsFormCollection.ShowMicrophoneSensitivityForm();
        }

        /// <summary>
        /// Has the EventHandler signature, so it can be wired straight to an event. Any sender that
        /// is not an InteractiveDevice is ignored, and the off-thread re-post passes both original
        /// arguments back.
        /// </summary>
        public static void ShowMicrophoneSelection(object aInteractiveDevice, EventArgs aEventArgs)
        {
            if (!(aInteractiveDevice is InteractiveDevice))
            {
                return;
            }

            // Check whether on underlying form's ui thread
            if ((aInteractiveDevice as InteractiveDevice).InvokeRequired == true)
            {
                (aInteractiveDevice as InteractiveDevice).BeginInvoke(new EventHandler(ShowMicrophoneSelection), new object[2] { aInteractiveDevice, aEventArgs });
                return;
            }

            (aInteractiveDevice as InteractiveDevice).SetCdsEditorDictation(false);

            // CDS editor dictation was just turned off. The FormClosed handler turns it back on
            // through this stored reference.
            mInteractiveDevice = (aInteractiveDevice as InteractiveDevice);

            AnyModalCaptureUI wAnyModalCaptureUI = new AnyModalCaptureUI();

            ToolsFormCollection wToolsFormCollection = wAnyModalCaptureUI.constructToolsFormCollection();
            wToolsFormCollection.SetRecognizer(mInteractiveDevice.mASyncRecognizer, mInteractiveDevice.UserManager, mInteractiveDevice.UserSettings);
            // Recording control as an Island for setting microphone sensitivity
            RecordingControl wRecordingControl = mInteractiveDevice.CaptureUI.constructRecordingControl2(false);
            // This builds a separate recording control from the device's CaptureUI just for the
            // selection form, instead of reusing mRecordingControl as the gain wizard does.
            wRecordingControl.SetRecognizer(mInteractiveDevice.mASyncRecognizer, mInteractiveDevice.UserManager, mInteractiveDevice.UserSettings);
            wRecordingControl.GetSpeechMikeHandler();

            wToolsFormCollection.SetRecordingControl(wRecordingControl);
            wToolsFormCollection.FormClosed -= wToolsFormCollection_FormClosed;
            wToolsFormCollection.FormClosed += wToolsFormCollection_FormClosed;

            wToolsFormCollection.ShowMicrophoneSelectionForm();
        }

        /// <summary>
        /// The order matters: dictation is re-enabled, the settings changed in the form are saved,
        /// and then they are applied to the recognizer so the new microphone choice takes effect.
        /// The device steps are skipped when no device was stored, but the closed event is still
        /// raised.
        /// </summary>
        private static void wToolsFormCollection_FormClosed(FormIdentifier formId)
        {
            if (mInteractiveDevice != null)
            {
                // Re-enable CDS dictation
                mInteractiveDevice.SetCdsEditorDictation(true);

                // Keep mic changes
                mInteractiveDevice.SaveUserSettings();

                // Make user settings current on recognizer
                mInteractiveDevice.ApplyUserSettings();
            }

            // The null check skips raising the event when nothing has subscribed.
            if (MicrophoneGainWizardClosed != null)
            {
                MicrophoneGainWizardClosed(null, null);
            }
        }

        /// <summary>
        /// A null device throws here; one with no AudioControl opens the dialog with no owner window.
        /// </summary>
        public static void ShowCommandDialog(InteractiveDevice aInteractiveDevice)
        {
            InteractiveDevice wInteractiveDevice = aInteractiveDevice;
            // Check whether on underlying form's ui thread
            if (wInteractiveDevice.InvokeRequired == true)
            {
                wInteractiveDevice.BeginInvoke(new ShowDialogDelegate(ShowCommandDialog), new object[1] { aInteractiveDevice });
                return;
            }

            AnyModalCaptureUI wAnyModalCaptureUI = new AnyModalCaptureUI();
            SpeechCommandControl wBrowseCommandControl = wAnyModalCaptureUI.constructSpeechCommandControl();
            // Recording control needs to access the recognizer
            wBrowseCommandControl.setRecognizer(wInteractiveDevice.mASyncRecognizer, wInteractiveDevice.UserManager, wInteractiveDevice.UserSettings);

            // The null-conditional choice gives an unowned dialog when the device has no
            // AudioControl. The dialog is titled Commands by ShowCaptureUIHelperForm.
            ShowCaptureUIHelperForm(wBrowseCommandControl, aInteractiveDevice.AudioControl != null ? aInteractiveDevice.AudioControl.Owner : null);
        }

        /// <summary>
        /// Shows a dictation control bound to the device's recognizer, where the last recognized
        /// text is corrected; re-posted to the device's UI thread like the other dialogs.
        /// </summary>
        public static void ShowCorrectionDialog(InteractiveDevice aInteractiveDevice)
        {
            if (aInteractiveDevice == null)
            {
                return;
            }

            if (aInteractiveDevice.InvokeRequired == true)
            {
                aInteractiveDevice.BeginInvoke(new ShowDialogDelegate(ShowCorrectionDialog), new object[1] { aInteractiveDevice });
                return;
            }

            // Uses the device's own CaptureUI to build the control rather than a new
            // AnyModalCaptureUI. The control is then titled with the interactive dictation
            // caption, since it is neither a dictionary nor a command control.
            DictationControl wDictationControl = aInteractiveDevice.CaptureUI.constructDictationControl();
            wDictationControl.setRecognizer(aInteractiveDevice.mASyncRecognizer, aInteractiveDevice.UserManager, aInteractiveDevice.UserSettings);

            ShowCaptureUIHelperForm(wDictationControl, aInteractiveDevice.AudioControl != null ? aInteractiveDevice.AudioControl.Owner : null);
        }

        /// <summary>
        /// The title is chosen by type: DictionaryControl gets Lang.Dictionary,
        /// SpeechCommandControl gets Lang.Commands, and any other control gets
        /// Lang.InteractiveDictation.
        /// </summary>
        private static void ShowCaptureUIHelperForm(Control aControl, IWin32Window aParent)
        {
            PopupDialogBase wPopupDialogBase = new PopupDialogBase(aParent);

            if (aControl is DictionaryControl)
            {
                wPopupDialogBase.Text = Lang.Dictionary;
            }
            else if (aControl is SpeechCommandControl)
            {
                wPopupDialogBase.Text = Lang.Commands;
            }
            else
            {
                wPopupDialogBase.Text = Lang.InteractiveDictation;
            }

            wPopupDialogBase.Width = 500;
            wPopupDialogBase.Height = 500;
            aControl.Dock = DockStyle.Fill;
            wPopupDialogBase.Controls.Add(aControl);
            // Load is hooked before ShowDialog so the restyling handler runs when the dialog first
            // loads.
            wPopupDialogBase.Load += UIHelperForm_Load;
            // ShowDialog blocks until the user closes the dialog. Dispose then frees the form
            // together with the hosted control, so a control passed in here cannot be shown again.
            wPopupDialogBase.ShowDialog();
            wPopupDialogBase.Dispose();
        }

        /// <summary>
        /// Recolors every radio button in the first TableLayoutPanel of the first
        /// DictionaryControl, using the StyleManager color. Command and dictation dialogs contain
        /// no DictionaryControl and are left unchanged. Any exception is swallowed so the dialog
        /// still opens.
        /// </summary>
        private static void UIHelperForm_Load(object sender, EventArgs e)
        {
            try
            {
                PopupDialogBase wPopupForm = sender as PopupDialogBase;
                List<Control> wControlsByType = CtrHelper.GetControlsByType(wPopupForm, typeof(DictionaryControl));
                if (wControlsByType.Count > 0)
                {
                    DictionaryControl wDictionaryControl = wControlsByType[0] as DictionaryControl;
                    List<Control> wTablePanel = CtrHelper.GetControlsByType(wDictionaryControl, typeof(TableLayoutPanel));
                    if (wTablePanel.Count > 0)
                    {
                        TableLayoutPanel wTableLayoutPanel = wTablePanel[0] as TableLayoutPanel;
                        List<Control> wRadioBtns = CtrHelper.GetControlsByType(wTableLayoutPanel, typeof(RadioButton));
                        foreach (Control wControl in wRadioBtns)
                        {
                            (wControl as RadioButton).ForeColor = StyleManager.GetInstance().RadRadioButtonForeColor;
                        }
                    }
                }
            }
            catch (Exception wEx)
            {
                //Do nothing
            }
        }
    }
}
