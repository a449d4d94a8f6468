/*
 * Abstract base for a dictation audio control that plays and records a dictation's audio. It holds
 * the state shared by its concrete subclasses: the dictation key, the audio bytes, the load and
 * change flags, the recording mode, the device names and the owner window. It turns button and
 * command events into calls on abstract transport methods such as Play, Stop, Record, Rewind,
 * FastForward and SeekToPosition, which each subclass implements. RegisterAudioInputEvents
 * attaches instance handlers to static events on BaseAudioInputDevice and DictationEvents, and
 * UnregisterAudioInputEvents detaches them. Static helpers raise the audio level and draft events,
 * log trace messages and empty the dictation output folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommonLib.Configuration;
using WCFClient;
using CommonLib;
using Telerik.WinControls;
using AudioLib.Dictation;
using WCFClient.ServiceReference;


namespace AudioLib.Dictation
{
    public abstract class BaseAudioControl : IAudioControl, IDisposable
    {
        public delegate void AudioLevelEventHandler(int aAudioLevel);
        /// <summary>
        /// Static, so every subscriber hears the level raised from any instance through
        /// RaiseAudioLevelEvent.
        /// </summary>
        public static event AudioLevelEventHandler AudioLevelEvent;
        public delegate void ReportDraftReadyEventHandle(string aDraft);
        /// <summary>
        /// Also static, so a draft raised through RaiseReportDraftedEvent reaches every subscriber
        /// regardless of which control produced it.
        /// </summary>
        public static event ReportDraftReadyEventHandle ReportDraftReadyEvent;
        public event EventHandler Audio_Loaded;
        public event EventHandler HasChanged;

        public static void RaiseAudioLevelEvent(int aAudioLevel)
        {
            // The null check skips the call when nothing is subscribed; invoking a null event
            // delegate would throw NullReferenceException.
            if (AudioLevelEvent != null)
                AudioLevelEvent(aAudioLevel);
        }

        public static void RaiseReportDraftedEvent(string aDraft)
        {
            if (ReportDraftReadyEvent != null)
                ReportDraftReadyEvent(aDraft);
        }


        /// <summary>
        /// Deletes every file directly inside the DictationFiles subfolder of the RIS output path;
        /// subfolders are not touched.
        /// </summary>
        public static void CleanUpAudioFolder()
        {
            // The loop sits inside the try, so the first exception (missing folder, locked file)
            // ends the cleanup and any files after it stay; the error is only logged, never
            // rethrown.
            try
            {
                string[] wDataFiles = Directory.GetFiles(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\DictationFiles");
                foreach (string wFile in wDataFiles)
                {
                    File.Delete(wFile);
                }
            }
            catch (Exception ex)
            {
                logBaseAudioTraceMessage("Error cleaning up audio output folder : " + ex.ToString());
            }
        }


        /// <summary>
        /// When true, two Fwd presses within mDoubleClickSeekToEndInterval jump to the end, and two
        /// Rwd presses jump to the start.
        /// </summary>
        private bool mDoubleClickSeekToEnd = true;
        /// <summary>
        /// Example: Fwd pressed at t=0 starts fast forward; pressed again at t=180 ms, 180 &lt; 250
        /// so the control seeks to AudioLenght instead.
        /// </summary>
        private int mDoubleClickSeekToEndInterval = 250; //milliseconds
        private bool mHasRecordingCapability = true;
        private bool mHasOverwriteCapability = true;

        /// <summary>
        /// Internal rather than private so code elsewhere in the assembly can set it directly; read
        /// publicly through DictationKey.
        /// </summary>
        internal int mDictationKey;
        private bool mAllowRecording = true;

        private string mPlaybackDevice;
        private string mRecordingDevice;

        /// <summary>
        /// Starts as Insert; SetInitialRecordingMode and ToggleRecordingMode replace it based on
        /// capabilities and user config.
        /// </summary>
        private RecordingMode mRecordingMode = RecordingMode.Insert;

        internal byte[] mAudio;

        internal bool mWasPlaying;
        internal float mPreviousPlaybackSpeed;
        /// <summary>
        /// Records which seek the last Fwd/Rwd press started, so a release only stops the seek that
        /// its own press began; None (0) is also the field's default.
        /// </summary>
        private SeekDirection mLastSeekDirection;
        private bool mIsCommandAndControlOn;
        private bool mResumePlayingOnSeeks;
        private bool mRecordConfirmationMode;

        /// <summary>
        /// Nullable so device presence is unknown until first asked; the HasPlayBackDevices getter
        /// fills it lazily.
        /// </summary>
        private bool? mHasPlayBackDevices;
        private bool? mHasRecordingDevices;
        internal bool mRecordInStandby;

        internal IWin32Window mOwner;

        #region DictationsWork variables
        private bool mAutoLoadDictation = true;
        internal bool mIsAudioLoaded, mIsAudioLoading;
        private bool mWasPlayingPriorToRewind = false;
        internal bool mHasChanges, mNeedsBackup;
        internal string mFileName;

        internal PatientInfo mPatientInfo;
        /// <summary>
        /// Static, so this single lock object is shared by every instance and every subclass.
        /// </summary>
        public static object mLoadAudioCriticalSec = new object();
        #endregion

        /// <summary>
        /// The owner may be any IWin32Window; only a Control owner gets the Disposed hook, so other
        /// owners are never cleared automatically.
        /// </summary>
        public BaseAudioControl(IWin32Window aOwner)
        {
            this.mOwner = aOwner;
            if (this.mOwner is Control)
            {
                ((Control)this.mOwner).Disposed -= new EventHandler(BaseAudioControlOwner_Disposed);
                ((Control)this.mOwner).Disposed += new EventHandler(BaseAudioControlOwner_Disposed);
            }

        }

        private void BaseAudioControlOwner_Disposed(object sender, EventArgs e)
        {
            // Drops the reference once the owner window is disposed, so later code does not use a
            // disposed window.
            this.mOwner = null;
        }

        public bool IsCommandAndControlOn
        {
            get { return this.mIsCommandAndControlOn; }
            set { this.mIsCommandAndControlOn = value; }
        }

        protected SeekDirection LastSeekedDirection
        {
            get { return this.mLastSeekDirection; }
        }

        internal bool RecordConfirmationMode
        {
            // Changing confirmation mode in either direction also clears mRecordInStandby.
            set { this.mRecordConfirmationMode = value; this.mRecordInStandby = false; }
        }

        public IWin32Window Owner
        {
            set { this.mOwner = value; }
            get { return this.mOwner; }
        }

        public bool AllowRecording
        {
            get { return this.mAllowRecording; }
            set { this.mAllowRecording = value; }
        }

        public RecordingMode RecordingMode
        {
            get { return this.mRecordingMode; }
            set { this.mRecordingMode = value; }
        }

        /// <summary>
        /// False only when auto-load is on, the audio is still loading and not yet loaded. Example:
        /// AutoLoadDictation=true, loading=true, loaded=false gives false; with
        /// AutoLoadDictation=false it gives true whatever the load flags say.
        /// </summary>
        public bool HasInitialized
        {
            get
            {
                if (this.mAutoLoadDictation && (!this.mIsAudioLoaded && this.mIsAudioLoading))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Virtual so a subclass can react to a device change; the base only stores the name.
        /// </summary>
        public virtual string PlaybackDevice
        {
            get { return this.mPlaybackDevice; }
            set
            {
                this.mPlaybackDevice = value;
            }
        }

        public virtual string RecordingDevice
        {
            get { return this.mRecordingDevice; }
            set
            {
                this.mRecordingDevice = value;
            }
        }

        public bool HasChanges
        {
            get { return this.mHasChanges; }
            // HasChanged fires only on the transition from false to true; setting true again or
            // setting false raises nothing.
            set
            {
                // The event is raised before the field is written, so a handler that reads
                // HasChanges during the event still sees false.
                if (!this.mHasChanges && value)
                {
                    if (HasChanged != null)
                        HasChanged(this, null);
                }

                this.mHasChanges = value;
            }
        }

        public bool NeedsBackup
        {
            get { return this.mNeedsBackup; }
        }

        /// <summary>
        /// NeedsBackup has no setter here; subclasses set mNeedsBackup and callers clear it through
        /// this method.
        /// </summary>
        public void ResetNeedsBackup()
        {
            this.mNeedsBackup = false;
        }

        public virtual string FileName
        {
            get { return this.mFileName; }
            set { this.mFileName = value; }
        }

        public bool IsAudioLoading
        {
            get { return this.mIsAudioLoading; }
        }

        public bool IsAudioLoaded
        {
            get { return this.mIsAudioLoaded; }
            set
            {
                // Audio_Loaded fires on every assignment of true, even when the audio was already
                // marked loaded.
                this.mIsAudioLoaded = value;
                if (value)
                {
                    if (Audio_Loaded != null)
                        Audio_Loaded(this, null);
                }
            }
        }

        protected bool wasPlayingPriorToRewind
        {
            get { return this.mWasPlayingPriorToRewind; }
            set { this.mWasPlayingPriorToRewind = value; }
        }

        public bool AutoLoadDictation
        {
            get { return this.mAutoLoadDictation; }
            set { this.mAutoLoadDictation = value; }
        }

        internal bool IsStat
        {
            get { return this.mIsStat; }
            set { this.mIsStat = value; }
        }

        public virtual bool ResumePlayingOnSeeks
        {
            get { return this.mResumePlayingOnSeeks; }
            set { this.mResumePlayingOnSeeks = value; }
        }

        public bool HasRecordingCapability
        {
            get { return this.mHasRecordingCapability; }
            internal set { this.mHasRecordingCapability = value; }
        }

        /// <summary>
        /// Lazy: when unknown, calls GetAvailablePlaybackDevices and expects the override to assign
        /// HasPlayBackDevices; if the value is still null, .Value throws InvalidOperationException.
        /// </summary>
        public bool HasPlayBackDevices
        {
            get
            {
                if (!this.mHasPlayBackDevices.HasValue)
                    GetAvailablePlaybackDevices();

                return this.mHasPlayBackDevices.Value;
            }
            protected set { this.mHasPlayBackDevices = value; }
        }

        /// <summary>
        /// Same lazy pattern as HasPlayBackDevices, relying on GetAvailableRecordingDevices to
        /// assign HasRecordingDevices before .Value is read.
        /// </summary>
        public bool HasRecordingDevices
        {
            get
            {
                if (!this.mHasRecordingDevices.HasValue)
                    GetAvailableRecordingDevices();

                return this.mHasRecordingDevices.Value;
            }
            protected set { this.mHasRecordingDevices = value; }
        }

        private bool mIsStat;

        /// <summary>
        /// Overwrite is chosen only when recording and overwrite are both supported and the user's
        /// RecordInOverwriteMode setting is true; a recording-capable control otherwise gets
        /// Insert, and a control without recording capability gets RecordingNotSupported.
        /// </summary>
        internal void SetInitialRecordingMode()
        {
            if (this.mHasRecordingCapability)
            {
                // The config setting is read per user through DataStoreBase.UserConfig and UserKey
                // and cast to AConfigSettingBool; the cast throws if the setting is of another
                // type.
                if (this.HasOverwriteCapability && ((AConfigSettingBool)Config.GetRecordInOverwriteMode(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue)
                    this.RecordingMode = RecordingMode.Overwrite;
                else
                    this.RecordingMode = AudioLib.Dictation.RecordingMode.Insert;
            }
            else
            {
                this.RecordingMode = AudioLib.Dictation.RecordingMode.RecordingNotSupported;
            }
        }

        /// <summary>
        /// Plays a 600 Hz, 200 ms beep after recording stops; nothing happens when aWasRecording is
        /// false.
        /// </summary>
        internal void Boop(bool aWasRecording)
        {
            if (aWasRecording)
            {
                // Logged in: the user's BeepOnRecordStop setting decides. Not logged in: there is
                // no user config to read, so the beep always sounds.
                if (DataStoreBase.LoginCredentials != null)
                {
                    if (((AConfigSettingBool)Config.GetBeepOnRecordStop(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue)
                        Console.Beep(600, 200);
                }
                else
                {
                    //if we dont have login credentials beep
                    Console.Beep(600, 200);
                }
            }
        }

        public bool HasOverwriteCapability
        {
            get { return this.mHasOverwriteCapability; }
            set { this.mHasOverwriteCapability = value; }
        }

        /// <summary>
        /// The base reports no devices and does not set mHasPlayBackDevices; overrides return the
        /// device names and set HasPlayBackDevices.
        /// </summary>
        public virtual string[] GetAvailablePlaybackDevices()
        {
            return new string[0];
        }

        public virtual string[] GetAvailableRecordingDevices()
        {
            return new string[0];
        }

        /// <summary>
        /// Unregistering first makes repeated calls safe: each handler stays attached once instead
        /// of firing twice per button press.
        /// </summary>
        public void RegisterAudioInputEvents()
        {
            UnregisterAudioInputEvents();

            // These are static events, so each subscription keeps this instance reachable until
            // UnregisterAudioInputEvents removes it.
            BaseAudioInputDevice.StopPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_StopPressed);
            BaseAudioInputDevice.StopReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_StopReleased);

            BaseAudioInputDevice.RwdPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RwdPressed);
            BaseAudioInputDevice.RwdReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RwdReleased);

            BaseAudioInputDevice.FwdPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_FwdPressed);
            BaseAudioInputDevice.FwdReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_FwdReleased);

            BaseAudioInputDevice.PlayPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_PlayPressed);
            BaseAudioInputDevice.PlayReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_PlayReleased);

            BaseAudioInputDevice.RecordPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RecordPressed);
            BaseAudioInputDevice.RecordReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RecordReleased);

            BaseAudioInputDevice.InsertOverwritePressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_InsertOverwritePressed);
            BaseAudioInputDevice.InsertOverwriteReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_InsertOverwriteReleased);


            // The DictationEvents commands reuse the hardware button handlers, so a spoken or menu
            // command and a physical button take the same path.
            DictationEvents.Rewind += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RwdPressed);
            DictationEvents.RewindStop += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RwdReleased);

            DictationEvents.FastForward += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_FwdPressed);
            DictationEvents.FastForwardStop += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_FwdReleased);

            DictationEvents.Play += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_PlayPressed);
            DictationEvents.PlayReleased += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_PlayReleased);
            // The toggle events carry no separate release, so their handlers look at IsPlaying or
            // IsRecording to decide between start and stop.
            DictationEvents.PlayToggle += new InputDeviceInvocableEventHandler(DictationEvents_PlayToggle);

            DictationEvents.Record += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordPressed);
            DictationEvents.RecordReleased += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordReleased);
            DictationEvents.RecordToggle += new InputDeviceInvocableEventHandler(DictationEvents_RecordToggle);

            DictationEvents.RecordCommandsOnly += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordCommandsOnlyPressed);
            DictationEvents.RecordCommandsOnlyReleased += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordCommandsOnlyReleased);
            DictationEvents.RecordCommandsOnlyToggle += new InputDeviceInvocableEventHandler(DictationEvents_RecordCommandsOnlyToggle);

            DictationEvents.InsertOverwrite += new InputDeviceInvocableEventHandler(BaseAudioInputDevice_InsertOverwritePressed);

            BaseAudioInputDevice.GoToStartPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToStartPressed);
            BaseAudioInputDevice.GoToStartReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToStartReleased);

            BaseAudioInputDevice.GoToEndPressed += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToEndPressed);
            BaseAudioInputDevice.GoToEndReleased += new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToEndReleased);

        }

        /// <summary>
        /// Removal works with new delegate instances because delegate equality compares the target
        /// object and the method, not the delegate instance.
        /// </summary>
        public void UnregisterAudioInputEvents()
        {
            BaseAudioInputDevice.StopPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_StopPressed);
            BaseAudioInputDevice.StopReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_StopReleased);

            BaseAudioInputDevice.RwdPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RwdPressed);
            BaseAudioInputDevice.RwdReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RwdReleased);

            BaseAudioInputDevice.FwdPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_FwdPressed);
            BaseAudioInputDevice.FwdReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_FwdReleased);

            BaseAudioInputDevice.PlayPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_PlayPressed);
            BaseAudioInputDevice.PlayReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_PlayReleased);
            DictationEvents.PlayToggle -= new InputDeviceInvocableEventHandler(DictationEvents_PlayToggle);

            BaseAudioInputDevice.RecordPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RecordPressed);
            BaseAudioInputDevice.RecordReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_RecordReleased);
            
            DictationEvents.RecordToggle -= new InputDeviceInvocableEventHandler(DictationEvents_RecordToggle);

            DictationEvents.RecordCommandsOnly -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordCommandsOnlyPressed);
            DictationEvents.RecordCommandsOnlyReleased -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordCommandsOnlyReleased);
            DictationEvents.RecordCommandsOnlyToggle -= new InputDeviceInvocableEventHandler(DictationEvents_RecordCommandsOnlyToggle);

            BaseAudioInputDevice.InsertOverwritePressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_InsertOverwritePressed);
            BaseAudioInputDevice.InsertOverwriteReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_InsertOverwriteReleased);


            DictationEvents.Rewind -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RwdPressed);
            DictationEvents.RewindStop -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RwdReleased);

            DictationEvents.FastForward -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_FwdPressed);
            DictationEvents.FastForwardStop -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_FwdReleased);

            DictationEvents.Play -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_PlayPressed);
            DictationEvents.PlayReleased -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_PlayReleased);

            DictationEvents.Record -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordPressed);
            DictationEvents.RecordReleased -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_RecordReleased);

            DictationEvents.InsertOverwrite -= new InputDeviceInvocableEventHandler(BaseAudioInputDevice_InsertOverwritePressed);

            BaseAudioInputDevice.GoToStartPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToStartPressed);
            BaseAudioInputDevice.GoToStartReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToStartReleased);

            BaseAudioInputDevice.GoToEndPressed -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToEndPressed);
            BaseAudioInputDevice.GoToEndReleased -= new BaseAudioInputDevice.AudioInputEvent(BaseAudioInputDevice_GoToEndReleased);

        }

        /// <summary>
        /// Cycles Overwrite to Insert, and Insert to Overwrite only when overwrite is supported;
        /// without overwrite support Insert stays Insert. A control without recording capability is
        /// forced to RecordingNotSupported.
        /// </summary>
        public virtual void ToggleRecordingMode()
        {
            if (HasRecordingCapability)
            {
                if (this.RecordingMode == RecordingMode.Overwrite)
                    this.RecordingMode = RecordingMode.Insert;
                else if (HasOverwriteCapability)
                    this.RecordingMode = RecordingMode.Overwrite;
            }
            else
            {
                this.RecordingMode = RecordingMode.RecordingNotSupported;
            }
        }

        /// <summary>
        /// Prefixes each message with the current user name and writes it at verbose level.
        /// </summary>
        public static void logBaseAudioTraceMessage(string aMsg)
        {
            String wMsg = string.Format("User: {0}  - BaseAudioControlEvent: {1}", DataStoreBase.UserName, aMsg);
            Logger.WriteVerbose(wMsg);
        }

        #region InputDeviceHandlers
        private void BaseAudioInputDevice_StopReleased()
        {

        }


        /// <summary>
        /// Clears the rewind-resume flag and the seek direction before stopping, so a later Fwd or
        /// Rwd release does not call FastForwardStop or RewindStop on an already stopped control.
        /// </summary>
        private void BaseAudioInputDevice_StopPressed()
        {
            logBaseAudioTraceMessage("StopPressed");
            this.wasPlayingPriorToRewind = false;
            this.mLastSeekDirection = SeekDirection.None;
            Stop();
        }

        /// <summary>
        /// Only stops a fast forward that FwdPressed started; after a double-press seek or a Stop,
        /// the direction is no longer Forward and the release does nothing.
        /// </summary>
        private void BaseAudioInputDevice_FwdReleased()
        {
            logBaseAudioTraceMessage("FwdReleased");
            if (this.LastSeekedDirection == SeekDirection.Forward)
            {
                FastForwardStop();
                this.mLastSeekDirection = SeekDirection.None;
            }
        }

        private void BaseAudioInputDevice_GoToEndReleased()
        {

        }

        private void BaseAudioInputDevice_GoToEndPressed()
        {
            logBaseAudioTraceMessage("GoToEndPressed");
            // AudioLenght is passed straight to SeekToPosition, so length and position share the
            // same unit.
            SeekToPosition(this.AudioLenght);
        }

        private void BaseAudioInputDevice_GoToStartReleased()
        {

        }

        private void BaseAudioInputDevice_GoToStartPressed()
        {
            logBaseAudioTraceMessage("GoToStartPressed");
            SeekToPosition(0);
        }

        /// <summary>
        /// Start at DateTime.MinValue so the first press can never count as a double press.
        /// </summary>
        private DateTime wLastFwdPressed = DateTime.MinValue;
        private DateTime wLastRwdPressed = DateTime.MinValue;

        private void BaseAudioInputDevice_FwdPressed()
        {
            logBaseAudioTraceMessage("FwdPressed");
            DateTime now = DateTime.Now;
            // The time is taken from the previous press, not the previous seek. Example: presses
            // at 0, 200 and 400 ms give fast forward, then seek to end, then seek to end again,
            // since each gap is under 250 ms.
            if (mDoubleClickSeekToEnd &&now - wLastFwdPressed < new TimeSpan(0, 0, 0, 0, mDoubleClickSeekToEndInterval))
            {
                this.SeekToPosition(this.AudioLenght);
            }
            else
            {
                this.mLastSeekDirection = SeekDirection.Forward;
                this.FastForward();
            }
            // Updated on every press, whichever branch ran, so the next press is measured from
            // this one.
            wLastFwdPressed = now;
        }

        /// <summary>
        /// Mirrors FwdReleased: RewindStop runs only when the last started seek was a rewind.
        /// </summary>
        private void BaseAudioInputDevice_RwdReleased()
        {
            logBaseAudioTraceMessage("RwdReleased");
            if (this.LastSeekedDirection == SeekDirection.Rewind)
            {
                RewindStop();
                this.mLastSeekDirection = SeekDirection.None;
            }
        }

        private void BaseAudioInputDevice_RwdPressed()
        {
            logBaseAudioTraceMessage("RwdPressed");
            DateTime now = DateTime.Now;
            // Mirror of the forward case: a second Rwd press within the interval seeks to position
            // 0 instead of rewinding.
            if (mDoubleClickSeekToEnd && (now - wLastRwdPressed < new TimeSpan(0, 0, 0, 0, mDoubleClickSeekToEndInterval)))
            {
                this.SeekToPosition(0);
            }
            else
            {
                this.mLastSeekDirection = SeekDirection.Rewind;
                this.Rewind();
            }
            wLastRwdPressed = now;
        }

        private void BaseAudioInputDevice_RecordReleased()
        {
            logBaseAudioTraceMessage("RecordReleased");
            Stop();
        }

        /// <summary>
        /// Both device checks apply only when the control can record; a control without recording
        /// capability skips them and still calls Record, leaving the outcome to the subclass.
        /// </summary>
        private void BaseAudioInputDevice_RecordPressed()
        {
            logBaseAudioTraceMessage("RecordPressed");
            // Reading HasRecordingDevices may enumerate devices on first use through the lazy
            // getter.
            if (this.mHasRecordingCapability && !this.HasRecordingDevices)
            {
                RadMessageBoxHelper.ShowMessageBox("No recording device available.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Recording also needs a playback device, because the audio file is set up through
            // playback; the message box is shown and Record is not called.
            if (this.mHasRecordingCapability && !this.HasPlayBackDevices)
            {
                RadMessageBoxHelper.ShowMessageBox("No playback device available, audio file is not initialized.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            Record();
        }

        private void BaseAudioInputDevice_RecordCommandsOnlyReleased()
        {
            logBaseAudioTraceMessage("RecordCommandsOnlyReleased");
            Stop();
        }

        /// <summary>
        /// Same checks and order as RecordPressed, ending in RecordCommandsOnly instead of Record.
        /// </summary>
        private void BaseAudioInputDevice_RecordCommandsOnlyPressed()
        {
            logBaseAudioTraceMessage("RecordCommandsOnlyPressed");
            if (this.mHasRecordingCapability && !this.HasRecordingDevices)
            {
                RadMessageBoxHelper.ShowMessageBox("No recording device available.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            if (this.mHasRecordingCapability && !this.HasPlayBackDevices)
            {
                RadMessageBoxHelper.ShowMessageBox("No playback device available, audio file is not initialized.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            RecordCommandsOnly();
        }

        private void BaseAudioInputDevice_InsertOverwriteReleased()
        {

        }

        /// <summary>
        /// Without recording capability the press is ignored, so the mode is not forced to
        /// RecordingNotSupported here.
        /// </summary>
        private void BaseAudioInputDevice_InsertOverwritePressed()
        {
            logBaseAudioTraceMessage("InsertOverwritePressed");
            if (this.mHasRecordingCapability)
                ToggleRecordingMode();
        }


        /// <summary>
        /// Clears the resume flag so a later seek does not restart playback after a push-to-play
        /// release.
        /// </summary>
        private void BaseAudioInputDevice_PlayReleased()
        {
            logBaseAudioTraceMessage("PlayReleased");
            this.wasPlayingPriorToRewind = false;
            Stop();
        }


        /// <summary>
        /// Marks playback as active so seek handlers in subclasses can resume playing after a
        /// rewind.
        /// </summary>
        private void BaseAudioInputDevice_PlayPressed()
        {
            logBaseAudioTraceMessage("PlayPressed");
            this.wasPlayingPriorToRewind = true;
            Play();
        }

        /// <summary>
        /// Unlike the pressed handlers, this throws an Exception instead of showing a message box,
        /// and it checks only the recording device, not playback.
        /// </summary>
        private void DictationEvents_RecordCommandsOnlyToggle()
        {
            logBaseAudioTraceMessage("RecordCommandsOnlyToggle");
            if (this.IsRecording)
            {
                Stop();
            }
            else
            {
                if (this.mHasRecordingCapability && !this.HasRecordingDevices)
                    throw new Exception("No recording device available");

                RecordCommandsOnly();
            }
        }

        /// <summary>
        /// IsPlaying chooses the branch, so one command alternately starts and stops playback,
        /// setting the resume flag to match.
        /// </summary>
        private void DictationEvents_PlayToggle()
        {
            logBaseAudioTraceMessage("PlayToggle");
            if (this.IsPlaying)
            {
                this.wasPlayingPriorToRewind = false;
                Stop();
            }
            else
            {
                this.wasPlayingPriorToRewind = true;
                Play();
            }
        }

        /// <summary>
        /// Same pattern as RecordCommandsOnlyToggle: stop when recording, else check the recording
        /// device and call Record.
        /// </summary>
        private void DictationEvents_RecordToggle()
        {
            logBaseAudioTraceMessage("RecordToggle");
            if (this.IsRecording)
            {
                Stop();
            }
            else
            {
                if (this.mHasRecordingCapability && !this.HasRecordingDevices)
                    throw new Exception("No recording device available");

                Record();
            }
        }

        #endregion

        public int DictationKey
        {
            get { return this.mDictationKey; }
        }

        public PatientInfo PatientInfo
        {
            get { return mPatientInfo; }
            set { mPatientInfo = value; }
        }

        /// <summary>
        /// Clears this instance's HasChanged and Audio_Loaded subscribers and detaches from the
        /// owner's Disposed event; subclasses that override should call this base.
        /// </summary>
        public virtual void Dispose()
        {
            HasChanged = null;
            if (this.mOwner != null)
            {
                // Only a Control owner got the Disposed hook in the constructor, so only a Control
                // owner is unhooked here.
                if (this.mOwner is Control)
                    ((Control)this.mOwner).Disposed -= new EventHandler(BaseAudioControlOwner_Disposed);
                this.mOwner = null;
            }

            Audio_Loaded = null;
        }

        public bool ReadOnly { get;set; }

        /// <summary>
        /// None is 0 so a new instance's mLastSeekDirection defaults to None.
        /// </summary>
        protected enum SeekDirection
        {
            Rewind = 1,
            Forward = 2,
            None = 0
        }

        /// <summary>
        /// Subclasses supply the playback engine: these state members and the transport methods
        /// below are what the input handlers drive.
        /// </summary>
        public abstract bool IsPlaying { get; }
        public abstract bool IsRecording { get; }
        /// <summary>
        /// Also used as the target for GoToEnd and for a double Fwd press, so it must be in the
        /// same unit as Position and SeekToPosition.
        /// </summary>
        public abstract int AudioLenght { get; }
        public abstract bool BypassAudioSave { get; }
        public abstract int Position { get; set; }
        public abstract object AudioControlProxy { get; set; }
        public abstract float PlaybackSpeed { get; set; }

        public abstract void SetDictationKey(int aDictationKey);
        public abstract void SetDictationKey(int aDictationKey, byte[] aAudio);
        internal abstract void LoadAudio();
        public abstract void LoadAudio(byte[] aWavBytes);
        public abstract void LoadAudioFile(string aFileName);
        public abstract void SeekToPosition(int aPosition);
        public abstract void ExportAudio(String aPath);
        public abstract void ExportAudioEncrypted(String aPath);
        public abstract void Rewind();
        public abstract void RewindStop();
        public abstract void FastForward();
        public abstract void FastForwardStop();
        public abstract void Play();
        public abstract void Stop();
        public abstract void Record();
        public abstract void RecordCommandsOnly();
        public abstract void ConcludeRecording();
        public abstract void Close(WCFClient.ServiceReference.ActionTypesMainAction aActionTypesMainAction);
        internal abstract void ResolveInputOutputDevices();
    }
}
