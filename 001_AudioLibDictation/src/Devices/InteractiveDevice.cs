/*
 * Holds one shared on-screen dictation device that links an asynchronous speech recognizer, a
 * speech control and a rich-text editor control, and wraps the recognizer's user settings and
 * audio readings. Activate hands the speech control and recognizer to the incoming audio control
 * and connects the speech control to the editor's OCX. It also hooks the parent form's Activated
 * and Layout events, which reconnect whenever the form is not minimized. Each connect or settings
 * change queues commitChanges on the recognizer through BeginInvoke on the singleton. The enable
 * flags are cached in fields and pushed to the speech control on connect, while user settings and
 * the capture log are created lazily on first use.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ANYMODALCAPTURECTRLLib;
using AnyModalCaptureUILib;
using AudioLib.Misc;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;
using CommonLib.Configuration;
using UILib.Managers;
using System.IO;
using Localization.CaseLib;
using System.Diagnostics;
using System.Runtime.InteropServices;
using AudioLib.Dictation.MModal.Interactive;
using AnyModalEditCtrl2Lib;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Telerik.WinControls.UI;
using AudioLib.Dictation.MModal;
using AudioLib.Dictation.Controls;
using System.Configuration;
using UserManager = ANYMODALCAPTURECTRLLib.UserManager;

namespace AudioLib.Dictation.Devices {
    /// <summary>
    /// Single instance, reached through Instance, that connects the recognizer and speech control
    /// to the editor of the active audio control and mirrors their flags and audio readings.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class InteractiveDevice : BaseAudioInputDevice {

        #region  Members
        /// <summary>
        /// Capture logger created on the first StartCaptureLog run, writing to the per-user capture
        /// log file.
        /// </summary>
        public CaptureLoggerClass mCaptureLoggerClass
                = null;
        /// <summary>
        /// Recognizer shared with the speech control, the dictation control and the active audio
        /// control; most members read it without a null check.
        /// </summary>
        public AsyncRecognizer mASyncRecognizer
                = null;
        /// <summary>
        /// Speech control that Activate hands to the audio control; ConnectAmeSpeechControl links
        /// it to the recognizer and the editor.
        /// </summary>
        public AmeSpeechControl mAmeSpeechControl;
        public AnyModalCaptureUI mCaptureUI = null;
        public DictationControl mDictationControl = null;
        public BaseAudioControl mAudioControl = null;
        public RecordingControl mRecordingControl;
        UserManager mUserManager = null;
        private UserSettings mUserSettings = null;
        InteractiveTools mInteractiveTools = null;
        /// <summary>
        /// Public so other parts of the program can share the tools form collection held here.
        /// </summary>
        public ToolsFormCollection mToolsFormCollection = null;
        private string mAuthorId = null;
        string mPreferredAudioDevices = null;
        //default DictationEnabled and CommandsEnabled to being enabled.
        //Not due to the user manager enabling it, 
        //but the caller is expected to set these 
        //properties as needed.
        private bool mCommandEnabled = true;
        private bool mDictationEnabled = true;
        /// <summary>
        /// Correction commands start disabled; ConnectAmeSpeechControl copies this value to the
        /// speech control.
        /// </summary>
        private bool mCorrectionCommandsEnabled = false;
        /// <summary>
        /// Cached form-filling flag; the getter refreshes it from the speech control and the setter
        /// only writes through when the value changes.
        /// </summary>
        private bool mFormFillingFieldsEnabled = true;
        public object lockASyncRecognizer = new object();
        #endregion
        #region Static Members
        /// <summary>
        /// Created on the first read of Instance; the constructor is private, so every caller
        /// shares this one control.
        /// </summary>
        static InteractiveDevice mInstance;
        public static InteractiveDevice Instance
        {
            get
            {
                // The null check and assignment are not locked, so the first read of Instance is
                // expected to come from one thread, normally the UI thread.
                if (mInstance == null)
                    mInstance = new AudioLib.Dictation.Devices.InteractiveDevice();
                return mInstance;
            }
        }
        #endregion
        #region CTOR
        /// <summary>
        /// Guards StartCaptureLog so the log file is rotated and the logger is set up only once per
        /// instance.
        /// </summary>
        private bool mCaptureLogStarted = false;
        private RadToggleButton radToggleButton1;
        private RadLabel radLabel1;
        private VolumeMeter volumeMeter1;

        /// <summary>
        /// Private so that the only way to get a device is through Instance.
        /// </summary>
        private InteractiveDevice()
        {
            this.InitializeComponent();
        }
        #endregion
        #region User Settings        
        public string AuthorId { get { return mAuthorId; } }
        #endregion

        #region Foot pedals settings

        /// <summary>
        /// Sends each non-blank line of the device's firmware version text to the trace log, which
        /// also starts the capture log. For each known device it adds two result annotations to the
        /// recognizer, taken from the first and second strings of that device's entry.
        /// </summary>
        private void LogZentevikDeviceDetails() {
            string[] lVersionInfo = ZentevikInputDevice.mFirmwareVersionInfo.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string lVersionName in lVersionInfo) {
                logBaseAudioeDeviceTraceMessage(lVersionName);
            }

            foreach (string[] lDeviceInfo in ZentevikInputDevice.mZentevikDevices) {
                mASyncRecognizer.addResultAnnotationLog(0, "SpeechMike:LFHNumber", lDeviceInfo[0]);
                mASyncRecognizer.addResultAnnotationLog(0, "SpeechMike:FirmwareVersion", lDeviceInfo[1]);
            }
        }

        /// <summary>
        /// Handler for audio alerts from the event source; it only logs the alert code as a number.
        /// </summary>
        void audioSource_audioAlert(AudioEventSource source, int alert) {
            Logger.WriteVerbose("Interactive Device: Audio alter raised: " + alert.ToString());
        }
        #endregion

        #region - Capture Log Implementation -

        /// <summary>
        /// Builds the per-user folder under the reporting output path, for example
        /// ...\Reporting\CaptureLogs\&lt;lowercased user name&gt;\, and creates it when it is
        /// missing. An existing captureLog.txt is copied to captureLog-&lt;its last write
        /// time&gt;.log before logging starts, so each session's log is kept. Failures are traced
        /// and not thrown, so logging callers carry on.
        /// </summary>
        private void StartCaptureLog() {
            try {

                if (!mCaptureLogStarted) {
                    string lCaptureLogPath = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\Reporting\CaptureLogs\" + DataStoreBase.UserName.ToLower() + @"\";
                    string lCaptureLogFilePath = lCaptureLogPath + @"captureLog-";

                    string lCaptureLogOutputPath = lCaptureLogPath + @"captureLog.txt";
                    if (!Directory.Exists(lCaptureLogPath)) {
                        Directory.CreateDirectory(lCaptureLogPath);
                    }
                    if (File.Exists(lCaptureLogOutputPath)) {
                        // The name uses the file's last write time in yyyy-MM-dd HH.mm.ss form,
                        // with dots instead of colons because colons are not allowed in Windows
                        // file names.
                        string lDateTime = File.GetLastWriteTime(lCaptureLogOutputPath).ToString("yyyy-MM-dd HH.mm.ss");
                        lCaptureLogFilePath += lDateTime + ".log";
                        try {
                            // File.Copy without overwrite fails if the target exists, so an older
                            // copy with the same timestamp is deleted first.
                            if (File.Exists(lCaptureLogFilePath))
                                File.Delete(lCaptureLogFilePath);
                            File.Copy(lCaptureLogOutputPath, lCaptureLogFilePath);

                        } catch (Exception lEx) {
                            TraceHelper.AddTraceMessage("Caught exception", "Error moving capturelog file. Details:", lEx.ToString());
                        }
                    }

                    if (this.mCaptureLoggerClass == null) {
                        mCaptureLoggerClass = new CaptureLoggerClass();
                        // Threshold 0 is passed so the logger gets the lowest level set here.
                        mCaptureLoggerClass.setLogThreshold(0);

                        // With a debugger attached the log is written as plain text; otherwise it
                        // goes to an encrypted file and the local copy of the password is cleared
                        // right after use.
                        if (!Debugger.IsAttached) {
                            string lPassword = jalreVelLogFormatter.ENCRYPTION_PASSWORD.ToManagedString();
                            mCaptureLoggerClass.enableLoggingByEncryptedFile(lCaptureLogPath + @"captureLog.txt", lPassword, lPassword);
                            lPassword = "";
                        } else {
                            mCaptureLoggerClass.enableLoggingByFile(lCaptureLogPath + @"captureLog.txt");
                        }
                    }

                    // The flag is set even when the logger already existed, so later calls skip
                    // the rotation and setup.
                    mCaptureLogStarted = true;
                }

            } catch (Exception lEx) {
                TraceHelper.AddTraceMessage("Caught exception", "Error starting capturelog. Details:", lEx.ToString());
            }
        }

        /// <summary>
        /// Handler for the recognizer's zero speed-versus-accuracy warning; it logs a fixed message
        /// and ignores the isZero flag.
        /// </summary>
        void mASyncRecognizer_zeroSpeedVsAccuracy(AsyncRecognizer rec, bool isZero) {
            string lLogMessage = "Zero SVA warning raised";
            Logger.WriteVerbose(lLogMessage);
        }

        void SetSpeedVsAccuracy() {
            float lSpeedVsAccuracy = 0.5f;
            try {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SpeedVsAccuracy"])) {
                    lSpeedVsAccuracy = (float)Convert.ToDouble(ConfigurationManager.AppSettings["SpeedVsAccuracy"]);
                    this.mASyncRecognizer.setFloatProperty("speedVsAccuracy", lSpeedVsAccuracy);
                }
            } catch (Exception) {
                Logger.WriteError("Interactive Device: Error trying to set value speedVsAccuracy to: " + lSpeedVsAccuracy.ToString());
            }
        }

        /// <summary>
        /// Sets finalTimeout on the recognizer only when the app setting is present. If the text
        /// does not parse, for example "abc", the conversion throws before the assignment, so the
        /// logged value is still the 200 default and the recognizer keeps its own value.
        /// </summary>
        void SetFinalTimeoutValue() {
            int lFinalTimeoutValue = 200;
            try {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["FinalTimeoutValue"])) {
                    lFinalTimeoutValue = Convert.ToInt32(ConfigurationManager.AppSettings["FinalTimeoutValue"]);
                    this.mASyncRecognizer.setIntProperty("finalTimeout", lFinalTimeoutValue);
                }
            } catch (Exception) {
                Logger.WriteError("Interactive Device: Error trying to set value finalTimeout to: " + lFinalTimeoutValue.ToString());
            }
        }

        /// <summary>
        /// Same pattern as SetFinalTimeoutValue for completeTimeout; when parsing fails, the 400
        /// default shows up only in the error message.
        /// </summary>
        void SetCompleteTimeoutValue() {
            int lCompleteTimeoutValue = 400;
            try {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CompleteTimeoutValue"])) {
                    lCompleteTimeoutValue = Convert.ToInt32(ConfigurationManager.AppSettings["CompleteTimeoutValue"]);
                    this.mASyncRecognizer.setIntProperty("completeTimeout", lCompleteTimeoutValue);
                }
            } catch (Exception) {
                Logger.WriteError("Interactive Device: Error trying to set value completeTimeout to: " + lCompleteTimeoutValue.ToString());
            }
        }

        /// <summary>
        /// Unlike the other setters, this one always writes minPrecedingPauseLenForCuesInMs: a
        /// missing or unparsable setting gives 0. The outer catch handles only a failure of the
        /// recognizer call.
        /// </summary>
        void SetRequiredPauseLengthForCuedFields() {
            int lRequiredPauseLengthForCuedFields = 0;
            try {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RequiredPauseLengthForCuedFields"])) {
                    try {
                        lRequiredPauseLengthForCuedFields = Convert.ToInt32(ConfigurationManager.AppSettings["RequiredPauseLengthForCuedFields"]);
                    } catch {
                        lRequiredPauseLengthForCuedFields = 0;
                    }
                }

                this.mASyncRecognizer.setIntProperty("minPrecedingPauseLenForCuesInMs", lRequiredPauseLengthForCuedFields);
            } catch (Exception) {
                Logger.WriteError("Interactive Device: Error trying to set value minPrecedingPauseLenForCuesInMs to: " + lRequiredPauseLengthForCuedFields.ToString());
            }
        }

        #endregion

        #region Activate / Deactivate

        /// <summary>
        /// True connects the speech control to the editor, but only when the current audio
        /// control's proxy is the editor control with a live OCX, and then queues commitChanges.
        /// False disconnects the speech control without that check.
        /// </summary>
        public void SetCdsEditorDictation(bool aValue) {
            Logger.WriteVerbose("Interactive Device: Setting Cds Editor Dictation...");
            if (aValue) {
                if (this.mAudioControl != null) {
                    if (this.mAudioControl.AudioControlProxy is AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl) {
                        if (this.mAudioControl != null) {
                            if ((this.mAudioControl.AudioControlProxy as AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl).GetOcx() != null) {
                                ConnectAmeSpeechControl();
                                Logger.WriteVerbose("Interactive Device: Connect to AME Speech Control from SetCdsEditorDictation");
                            }
                        }
                    }
                }
                // BeginInvoke posts the commit to the thread that owns the singleton's window
                // handle, so the handle must already exist. The commit runs after this method
                // returns.
                Instance.BeginInvoke(new MethodInvoker(delegate {
                    this.mASyncRecognizer.commitChanges();
                }));
            } else {
                this.mAmeSpeechControl.disconnect();
            }
            Logger.WriteVerbose("Interactive Device: Setting Cds Editor Dictation Done.");

        }

        private void LoadBaseGrammars() {

        }

        /// <summary>
        /// Shows this shared control inside a modal drop-dictation dialog sized to the control and
        /// filled by it. Because the dialog is modal, the steps after ShowDialog run only once the
        /// window closes.
        /// </summary>
        public void ActivateDropDictation() {
            Logger.WriteVerbose("Interactive Device: Activating Drop Dictation...");
            this.InitializeComponent();
            DropDictation lDropDictation = new DropDictation();
            // The dialog takes the control's current size before Dock is set to Fill, so the
            // dialog opens at the size of the control.
            lDropDictation.Size = this.Size;
            this.Dock = DockStyle.Fill;
            lDropDictation.Controls.Add(this);
            // The dialog is modal, so this call blocks until the drop dictation window closes. The
            // dialog is disposed only after that, once this shared control is taken out of it.
            lDropDictation.ShowDialog();
            Logger.WriteVerbose("Interactive Device: Activating Drop Dictation Done.");
            // The control is removed before Dispose; otherwise disposing the dialog would also
            // dispose this singleton along with the dialog's child controls.
            lDropDictation.Controls.Remove(this);
            lDropDictation.Dispose();
        }

        /// <summary>
        /// Re-activation first runs Deactivate, which disconnects the old speech control. When no
        /// speech control is held, VoiceCommandManager.ConnectSpeechControl is given this device
        /// before the speech control's properties are set. The audio control is treated as
        /// MModalInteractiveControl and given the same speech control and recognizer before
        /// base.Activate.
        /// </summary>
        public override void Activate(AudioLib.Dictation.BaseAudioControl aAudioControl) {
            if (this.mAmeSpeechControl != null) {
                this.Deactivate();
            }
            Logger.WriteVerbose("Interactive Device: Activating...");
            if (this.mAmeSpeechControl == null) VoiceCommandManager.ConnectSpeechControl(this);
            this.mAudioControl = aAudioControl;
            this.mAmeSpeechControl.AudioReplacementEnabled = true;
            if (aAudioControl != null) {

                this.mAmeSpeechControl.AudioReplacementEnabled = true;
                ((aAudioControl as MModalInteractiveControl)).AmeSpeechControl = this.mAmeSpeechControl;
                ((aAudioControl as MModalInteractiveControl)).ASyncRecognizer = this.mASyncRecognizer;
                base.Activate(aAudioControl);
                if ((AudioControl != null)) {
                    if (AudioControl.AudioControlProxy is AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl) {
                        if (this.mAmeSpeechControl != null) {
                            if ((AudioControl.AudioControlProxy as AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl).GetOcx() != null) {
                                if (ConnectAmeSpeechControl()) {
                                    // The speech-control setting is the negation of the user's
                                    // "insert at current caret" option, as lowercase text: an
                                    // option value of true sends "false".
                                    this.mAmeSpeechControl.setProperty("enableTextInsertionAtPastCaretLocations", (!Config.GetInsertTextAtCurrentCaretLocation(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue).ToString().ToLower());
                                }
                            }
                        }
                    }
                }
                // The commit is queued only when an audio control was passed; with a null control
                // no commitChanges is posted here.
                Instance.BeginInvoke(new MethodInvoker(delegate {
                    this.mASyncRecognizer.commitChanges();
                }));
            }
            if (this.ParentForm != null) {
                // Each handler is removed before it is added, so repeated Activate calls leave
                // exactly one subscription of each handler on the parent form.
                this.ParentForm.Deactivate -= new EventHandler(ParentForm_Deactivate);
                this.ParentForm.Deactivate += new EventHandler(ParentForm_Deactivate);
            }
            if (this.ParentForm != null) {
                this.ParentForm.Activated -= new EventHandler(ParentForm_Activated);
                this.ParentForm.Activated += new EventHandler(ParentForm_Activated);

                this.ParentForm.Layout-= new LayoutEventHandler(ParentForm_Layout);
                this.ParentForm.Layout += new LayoutEventHandler(ParentForm_Layout);
            }
            Logger.WriteVerbose("Interactive Device: Activating Done.");
        }

        /// <summary>
        /// Any layout pass of the parent form while it is not minimized reconnects editor
        /// dictation, for example after the window is restored or resized.
        /// </summary>
        private void ParentForm_Layout(object sender, LayoutEventArgs e) {
            if (ParentForm.WindowState != FormWindowState.Minimized) {
                Logger.WriteVerbose("Interactive Device: Parent Form Activated.");
                Logger.WriteVerbose("Editor enabled.");
                SetCdsEditorDictation(true);
                Logger.WriteVerbose("Interactive Device: Parent Form Activated Done.");
            }
        }

        /// <summary>
        /// The editor is focused before the speech control is connected to the recognizer and the
        /// editor's OCX. The cached flags, the user's command threshold and dictation-on are then
        /// pushed even when no editor was connected. Any exception is logged and gives false, and
        /// then the caller skips the caret-insertion setting.
        /// </summary>
        public bool ConnectAmeSpeechControl() {
            Logger.WriteVerbose("Interactive Device: Connecting to AME Speech Control...");
            try {
                if (this.AudioControl != null) {
                    if (this.AudioControl.AudioControlProxy != null) {
                        if (this.AudioControl is MModalInteractiveControl) {
                            ((AudioControl.AudioControlProxy as AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl)).Focus();
                            this.mAmeSpeechControl.connect(this.mASyncRecognizer, ((AudioControl.AudioControlProxy as AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl)).GetOcx());
                        }
                    }
                }

                // The DictationEnabled setter writes both the cached field and the speech control,
                // so every connect turns dictation on, whatever the field held before.
                this.DictationEnabled = true;
                this.mAmeSpeechControl.CommandsEnabled = this.mCommandEnabled;
                this.mAmeSpeechControl.CorrectionCommandsEnabled = this.mCorrectionCommandsEnabled;
                this.mAmeSpeechControl.CommandConfidenceThreshold = (float)Config.GetSpeechCommandThreshold(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue;
                this.mAmeSpeechControl.FormFillingFieldsEnabled = this.mFormFillingFieldsEnabled;
                Instance.BeginInvoke(new MethodInvoker(delegate {
                    this.mASyncRecognizer.commitChanges();
                }));
            } catch (Exception lEx) {
                Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                return false;
            }
            Logger.WriteVerbose("Interactive Device: Connecting to AME Speech Control Done.");
            return true;
        }

        /// <summary>
        /// Same reconnect as ParentForm_Layout, but only COM errors from the editor or speech
        /// control are caught and logged here.
        /// </summary>
        private void ParentForm_Activated(object sender, EventArgs e) {
            try {
                if (this.ParentForm.WindowState != FormWindowState.Minimized) {
                    Logger.WriteVerbose("Interactive Device: Parent Form Activated.");
                    Logger.WriteVerbose("Interactive DeviceL: Editor enabled.");
                    SetCdsEditorDictation(true);
                    
                    Logger.WriteVerbose("Interactive Device: Parent Form Activated Done.");
                }
            } catch (System.Runtime.InteropServices.COMException lEx) {
                Logger.WriteVerbose("Interactive device:" + lEx.ToString());
            }

        }

        private void ParentForm_Deactivate(object sender, EventArgs e) {
        }

        /// <summary>
        /// base.Deactivate runs before the speech control is disconnected. Only COM errors are
        /// caught, so other exceptions reach the caller.
        /// </summary>
        public override void Deactivate() {
            try {
                Logger.WriteVerbose("Interactive Device: Deactivating...");
                base.Deactivate();
                if (this.mAmeSpeechControl != null) {
                    this.mAmeSpeechControl.disconnect();
                }
                Logger.WriteVerbose("Interactive Device: Deactivating Done.");
            } catch (System.Runtime.InteropServices.COMException lEx) {
                Logger.WriteVerbose("Interactive Device:" + lEx.ToString());
            }
        }

        #endregion

        #region UserSettings

        /// <summary>
        /// Read once from the user settings and then cached. A missing key is created with "{}" and
        /// read back.
        /// </summary>
        public string PreferredAudioDevices
        {
            get
            {
                if (mPreferredAudioDevices == null)
                {
                    try
                    {
                        if (mUserSettings.hasProperty("DD.PreferredAudioDevices")) {
                            mPreferredAudioDevices = mUserSettings.getProperty("DD.PreferredAudioDevices");
                        } else {
                            mUserSettings.setProperty("DD.PreferredAudioDevices", "{}");
                            mPreferredAudioDevices = mUserSettings.getProperty("DD.PreferredAudioDevices");
                        }
                    }
                    catch (Exception ex)
                    {
                        // If reading failed before a value was cached, the key is reset to an
                        // empty string and read back. This inner call is not guarded, so a second
                        // failure leaves the getter.
                        if (mPreferredAudioDevices == null)
                        {
                            mUserSettings.setProperty("DD.PreferredAudioDevices", string.Empty);
                            mPreferredAudioDevices = mUserSettings.getProperty("DD.PreferredAudioDevices");
                        }
                        Logger.WriteVerbose("Interactive Device: Error getting PreferredAudioDevices:" + ex.ToString());
                    }
                }
                return mPreferredAudioDevices;
            }
            set
            {
                // Updates the cache and the in-memory settings only; SaveUserSettings must be
                // called for the user manager to store it.
                mPreferredAudioDevices = value;
                mUserSettings.setProperty("DD.PreferredAudioDevices", value);
            }
        }

        /// <summary>
        /// Does nothing until both the user manager and the settings have been loaded through their
        /// getters.
        /// </summary>
        public void SaveUserSettings()
        {
            if ((this.mUserManager != null) 
                && (this.mUserSettings != null))
            {
                this.mUserManager.saveSettings(this.mUserSettings);
            }
        }

        public void ApplyUserSettings()
        {
            if ((this.mASyncRecognizer != null)
                && (this.mUserSettings != null))
            {
                // Reads finalTimeout from the user settings and writes the same value back. If the
                // read throws, the getter yields 0, so 0 is written before the settings are
                // applied.
                this.CommandSensitivity = this.CommandSensitivity;
                this.mASyncRecognizer.applyUserSettings(this.mUserSettings);
            }
        }

        #endregion
        #region Logging

        /// <summary>
        /// Makes sure the capture log is started before each trace message; StartCaptureLog does
        /// its setup only once. Errors are logged instead of thrown.
        /// </summary>
        public override void logBaseAudioeDeviceTraceMessage(string aMsg) {
            try {
                StartCaptureLog();
                base.logBaseAudioeDeviceTraceMessage(aMsg);
            } catch (Exception lEx) {
                Logger.WriteError("Interactive Device: Error trying to logBaseAudioeDeviceTraceMessage with value: " + aMsg + "\n" + lEx?.ToString());
            }
        }

        #endregion
        #region Methods


        /// <summary>
        /// Built once from the capture UI and bound to the recognizer. The user manager and
        /// settings fields are passed as they stand, so their lazy getters are not run here.
        /// </summary>
        public DictationControl GetDictationControl()
        {
            if (this.mDictationControl == null)
            {
                this.mDictationControl = this.CaptureUI.constructDictationControl();
                this.mDictationControl.setRecognizer(this.mASyncRecognizer,
                    this.mUserManager, this.mUserSettings);
            }
            return this.mDictationControl;
        }

        #endregion
        #region Properties
        /// <summary>
        /// Loads the settings for mAuthorId from the user manager on first read. If the manager
        /// returns none, a new settings object is built for that id, and the result is cached for
        /// later reads.
        /// </summary>
        public UserSettings UserSettings
        {
            get
            {
                if (this.mUserSettings == null)
                {
                    this.mUserSettings = this.UserManager.getSettings(this.mAuthorId);
                    if (this.mUserSettings == null)
                    {
                        this.mUserSettings =
                            new AsyncRecognizerFactoryClass().constructUserSettings(this.mAuthorId);

                    }

                }
                return this.mUserSettings;
            }
        }
        /// <summary>
        /// Finds the user's profile row by user key and current practice code in the cached lookup
        /// set. It returns null when there is no row. Otherwise it uses the same get-or-construct
        /// fallback as UserSettings, but the result is not cached on the device.
        /// </summary>
        public UserSettings GetUserSettingsFromUserKey(int aUserKey)
        {
            UserSettings lUserSettings = null;
            UserCDSProfile lUserCDSProfile = DataStoreBase.GetLookupDataSet<UserCDSProfile>(); //allows 30 min to cache.
            UserCDSProfile.l_user_cds_profileRow lUserProfileRow = lUserCDSProfile.l_user_cds_profile.FindByuser_keypractice_code(aUserKey, OrgManager.CurrentPracticeCode);
            if (lUserProfileRow != null)
            {
                lUserSettings = this.UserManager.getSettings(lUserProfileRow.cds_author_id);
                if (lUserSettings == null)
                {
                    lUserSettings =
                        new AsyncRecognizerFactoryClass().constructUserSettings(lUserProfileRow.cds_author_id);
                }
            }
            return lUserSettings;
        }
        /// <summary>
        /// Taken from the recognizer on first read and cached; the recognizer must already exist.
        /// </summary>
        public UserManager UserManager
        {
            get
            {
                if (this.mUserManager == null)
                {
                    UserManager lUserManager = 
                        this.mASyncRecognizer.getUserManager();
                    this.mUserManager = lUserManager;
                }
                return this.mUserManager;
            }
        }
        public AnyModalCaptureUI CaptureUI
        {
            get
            {
                if (this.mCaptureUI == null)
                {
                    mCaptureUI = new AnyModalCaptureUI();
                }
                return mCaptureUI;
            }
        }
        /// <summary>
        /// The getter reads the live speech control and returns false when there is none or the
        /// read fails. The setter only changes the cached field, which takes effect at the next
        /// ConnectAmeSpeechControl.
        /// </summary>
        public bool CommandsEnabled
        {
            get
            {
                var lEot = false;
                if (this.mAmeSpeechControl != null)
                {
                    try
                    {
                        lEot = this.mAmeSpeechControl.CommandsEnabled;
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lEot;
            }
            set
            {
                this.mCommandEnabled = value;                
            }
        }
        /// <summary>
        /// Same split as CommandsEnabled: a live read in the getter, and a cached write in the
        /// setter that is applied on the next connect.
        /// </summary>
        public bool CorrectionCommandsEnabled
        {
            get
            {
                var lEot = false;
                if (this.mAmeSpeechControl != null)
                {
                    try
                    {
                        lEot = this.mAmeSpeechControl.CorrectionCommandsEnabled;
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lEot;
            }
            set
            {
                this.mCorrectionCommandsEnabled = value;
            }
        }
        public bool DictationEnabled
        {
            get
            {
                var lEot = false;
                if (this.mAmeSpeechControl != null)
                {
                    try
                    {
                        lEot = this.mAmeSpeechControl.DictationEnabled;
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lEot;
            }
            // The field is updated first. If there is no speech control, the next access throws,
            // and the exception is logged and swallowed, so the cached value still changes.
            set
            {
                try
                {
                    if (this.mDictationEnabled != value)
                    {
                        this.mDictationEnabled = value;
                    }
                    if (this.mAmeSpeechControl.DictationEnabled != value)
                    {
                        this.mAmeSpeechControl.DictationEnabled = value;
                    }
                    Logger.WriteVerbose("Interactive Device: Dictation enabled = " + value.ToString());
                }
                catch (Exception lEx)
                {
                    Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                }
            }
        }

        public bool FormFillingFieldsEnabled
        {
            get
            {
                if (this.mAmeSpeechControl != null)
                {
                    try
                    {
                        mFormFillingFieldsEnabled = this.mAmeSpeechControl.FormFillingFieldsEnabled;
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return mFormFillingFieldsEnabled;
            }
            // Writes to the speech control only when the value differs from the cache. If the
            // cache already matches the value, the control is not touched, even if it holds
            // another value.
            set
            {
                if (this.mFormFillingFieldsEnabled != value)
                {
                    this.mFormFillingFieldsEnabled = value;
                    this.mAmeSpeechControl.FormFillingFieldsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Read-only here, and 0 when there is no speech control or the read fails;
        /// ConnectAmeSpeechControl sets it from user config.
        /// </summary>
        public float CommandConfidenceThreshold
        {
            get
            {
                var lResult = 0f;
                if (this.mAmeSpeechControl != null)
                {
                    try
                    {
                        lResult = this.mAmeSpeechControl.CommandConfidenceThreshold;
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lResult;
            }
        }
        
        /// <summary>
        /// Name of the recognizer's capture device, or an empty string when there is no recognizer
        /// or the query throws.
        /// </summary>
        public string RecordingDevice
        {
            get
            {
                string lResult = "";
                if (this.mASyncRecognizer != null)
                {
                    try
                    {
                        lResult = this.mASyncRecognizer.getAudioEventSource().getDeviceName();
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lResult;
            }
        }
        public string PlaybackDevice
        {
            get
            {
                string lResult = "";
                if (this.mASyncRecognizer != null)
                {
                    try
                    {
                        lResult = this.mASyncRecognizer.getAudioEventSource().getPlaybackDeviceName();
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lResult;
            }
        }
        /// <summary>
        /// The audio readings below come from the recognizer's event source. When there is no
        /// recognizer or the query throws, they fall back to fixed values: -60 here, 20 for SNR and
        /// -20 for input level.
        /// </summary>
        public float SilenceLevel
        {
            get
            {
                var lResult = -60F;
                if (this.mASyncRecognizer != null)
                {
                    try
                    {
                        lResult = this.mASyncRecognizer.getAudioEventSource().getSilenceLevel();
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lResult;
            }
        }
        public float SnrLevel
        {
            get
            {
                var lResult = 20F;
                if (this.mASyncRecognizer != null)
                {
                    try
                    {
                        lResult = this.mASyncRecognizer.getAudioEventSource().getSnr();
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lResult;
            }
        }
        public float InputLevel
        {
            get
            {
                var lResult = -20F;
                if (this.mASyncRecognizer != null)
                {
                    try
                    {
                        lResult = this.mASyncRecognizer.getAudioEventSource().getInputLevel();
                    }
                    catch (Exception lEx)
                    {
                        Logger.WriteVerbose("Interactive Device: " + lEx.Message);
                    }
                }
                return lResult;
            }
        }
        /// <summary>
        /// Stored under the finalTimeout key of the user settings, not on the recognizer, which is
        /// where SetFinalTimeoutValue writes. The getter gives 0 when there are no settings or the
        /// read throws. The setter does nothing without settings.
        /// </summary>
        public int CommandSensitivity
        {
            get
            {
                int lResult;
                if (this.UserSettings != null)
                {
                    try
                    {
                        lResult = this.UserSettings.getIntProperty("finalTimeout");
                    }
                    catch
                    {
                        lResult = 0;
                    }
                }
                else
                {
                    return 0;
                }
                return lResult;
            }
            set
            {
                if (this.UserSettings != null)
                {
                    this.UserSettings.setIntProperty("finalTimeout", value);
                }
            }
        }

        public InteractiveTools InteractiveToolsInstance
        {
            get
            {
                return this.mInteractiveTools;
            }
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Builds the drop-dictation panel: a microphone toggle at the left, a bold title label,
        /// and a horizontal volume meter ranging from 20 to 80 with its high threshold at 60,
        /// starting at 20. ActivateDropDictation calls this again before showing the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.radToggleButton1 = new Telerik.WinControls.UI.RadToggleButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.volumeMeter1 = new AudioLib.Dictation.Controls.VolumeMeter();
            ((System.ComponentModel.ISupportInitialize)(this.radToggleButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // radToggleButton1
            // 
            this.radToggleButton1.AutoSize = true;
            this.radToggleButton1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radToggleButton1.Image = AudioLib.Properties.Resources.microphone_disabled;
            this.radToggleButton1.Location = new System.Drawing.Point(5, 3);
            this.radToggleButton1.Name = "radToggleButton1";
            this.radToggleButton1.Size = new System.Drawing.Size(34, 34);
            this.radToggleButton1.TabIndex = 0;
            this.radToggleButton1.Text = "radToggleButton1";
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.radLabel1.Location = new System.Drawing.Point(42, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(139, 19);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "jalreVel RIS Drop Dictation";
            // 
            // volumeMeter1
            // 
            this.volumeMeter1.HighLevelThreshold = 60;
            this.volumeMeter1.Location = new System.Drawing.Point(41, 22);
            this.volumeMeter1.MaxValue = 80;
            this.volumeMeter1.MinValue = 20;
            this.volumeMeter1.Name = "volumeMeter1";
            this.volumeMeter1.ShowVertical = false;
            this.volumeMeter1.Size = new System.Drawing.Size(138, 15);
            this.volumeMeter1.TabIndex = 2;
            this.volumeMeter1.Value = 20;
            // 
            // InteractiveDevice
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = AudioLib.Properties.Resources.drop_dictation_bgimage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.volumeMeter1);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radToggleButton1);
            this.DoubleBuffered = true;
            this.Name = "InteractiveDevice";
            this.Size = new System.Drawing.Size(192, 51);
            ((System.ComponentModel.ISupportInitialize)(this.radToggleButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
