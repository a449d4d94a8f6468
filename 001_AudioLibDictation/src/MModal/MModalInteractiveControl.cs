/*
 * Records and plays back a dictation through an asynchronous recognizer and a hosted editor
 * control, on top of a shared audio control base. Record and Stop resume and pause the recognizer,
 * hook its audio level events for the level meter and raise events for listeners. LoadAudioThread
 * takes audio from memory, a recovery file or the data store and hands it to LoadAudio, which
 * writes it into the editor control with retries. Rewind runs on a 100 ms timer whose ticks step
 * the playback position back until an end is reached or playback begins. Loads and stops are
 * serialised with locks held by the base class and by the interactive device.
 */
using ANYMODALCAPTURECTRLLib;
using AnyModalEditCtrl2Lib;
using AudioLib.Dictation.Devices;
using CommonLib;
using CommonLib.Configuration;
using Localization;
using Telerik.WinControls;
using System;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;

namespace AudioLib.Dictation.MModal
{
    public class MModalInteractiveControl : MModalAudioControl
    {
        /// <summary>
        /// Raised from Stop before the recognizer is paused.
        /// </summary>
        public event EventHandler StopRecordingEvent;
        /// <summary>
        /// Raised from RecordCommandsOnly before recording starts.
        /// </summary>
        public event EventHandler CommandOnlyRecordingEvent;
        private AsyncRecognizer mASyncRecognizer;
        private AmeSpeechControl mAmeSpeechControl;
        /// <summary>
        /// Drives rewind: each Elapsed tick moves the playback position back. The field is set to
        /// null once its COM object is found to be separated.
        /// </summary>
        private System.Timers.Timer _seekTimer = new System.Timers.Timer(100);
        /// <summary>
        /// Path set by LoadAudioFile. When it is non-empty, LoadAudioThread reads audio from it,
        /// and LoadAudio falls back to empty audio after repeated failures.
        /// </summary>
        private string mRecoveryFile;
        /// <summary>
        /// Set only when the recognizer actually resumed, so IsRecording reports false after a
        /// failed start.
        /// </summary>
        private bool mIsRecording;
        private Timer mMakeSureAudioLevelsIsRegistred = null;

        #region Constructor and Public variables
        public MModalInteractiveControl(IWin32Window aOwner)
            : base(aOwner)
        {
            HasRecordingCapability = true;
            HasOverwriteCapability = false;
            SetInitialRecordingMode();
        }

        public AsyncRecognizer ASyncRecognizer
        {
            get { return mASyncRecognizer; }
            set { mASyncRecognizer = value; }
        }

        public AmeSpeechControl AmeSpeechControl
        {
            get { return mAmeSpeechControl; }
            set { mAmeSpeechControl = value; }
        }

        public override string PlaybackDevice
        {
            get
            {
                // Reads the device from the recognizer held by the InteractiveDevice singleton,
                // not from this control's mASyncRecognizer field.
                AudioEventSource source = (AudioEventSource)AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                return source.getPlaybackDeviceName();
            }
            set
            {
                // The base value is set first. Any later failure, such as a missing recognizer, is
                // only written to debug output, so the base may keep the new device while the
                // source keeps its old one.
                try
                {

                    base.PlaybackDevice = value;
                    AudioEventSource source = (AudioEventSource)AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                    source.setPlaybackDevice(value);
                }
                catch
                {
                    System.Diagnostics.Debug.WriteLine("Failed to set playback device");
                }
            }
        }

        public override string RecordingDevice
        {
            get
            {
                AudioEventSource source = (AudioEventSource)AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                return source.getDeviceName();
            }
            set
            {
                // Same order and failure handling as the PlaybackDevice setter.
                try
                {

                    base.RecordingDevice = value;
                    AudioEventSource source = (AudioEventSource)AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                    source.setRecordingDevice(value);
                }
                catch
                {
                    System.Diagnostics.Debug.WriteLine("Failed to set recording device");
                }
            }
        }

        #endregion

        #region Overwritten public voids
        /// <summary>
        /// Shared by Record, which passes true, and RecordCommandsOnly, which passes false, into
        /// InteractiveDevice.DictationEnabled. When recording is disallowed, the control is
        /// read-only or no recognizer is set, the only effect is that IsRecording becomes false.
        /// </summary>
        private void Record(bool aDictationEnabled)
        {
            if (AllowRecording && !ReadOnly && mASyncRecognizer != null)
            {
                if (IsRecording || IsPlaying) Stop();

                wasPlayingPriorToRewind = false;

                // With someone logged in, the start beep follows the user's setting; without
                // credentials it always beeps.
                if (DataStore.LoginCredentials != null)
                {
                    if (Config.GetBeepOnRecordStart(DataStore.UserConfig, DataStore.UserKey).CurrentValue) Console.Beep();
                }
                else Console.Beep();
                
                bool wResumed = false;
                // At most two attempts are made. Each one removes and re-adds the level handler so
                // it is attached only once, then resumes the recognizer. A failure shows a message
                // only for the known device error and goes on to the next attempt.
                for (int wTries = 0; wTries < 2; wTries++)
                {
                    try
                    {
                        InteractiveDevice.Instance.DictationEnabled = aDictationEnabled;
                        StopAudioLevelsRegistration();
                        StartAudioLevelsRegistration();
                        mASyncRecognizer.resumeRecording();
                        wResumed = true;
                        mNeedsBackup = true;
                    }
                    catch (Exception wException)
                    {
                        if (wException.Message == "Recorder::resume couldn't open recording device")
                        {
                            RadMessageBoxHelper.ShowMessageBox("A recording device has not been selected.  " +
                                        "Please open the Recording and Playback Settings window and select a recording device.\n" +
                                        "You will have to reopen the current study for changes to take effect.\n",
                                        Application.ProductName + " Invalid Recording Device", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                        continue;
                    }
                    break;
                }

                // If neither attempt worked, the level handler added in the loop is removed again,
                // so the meter is not left subscribed.
                if (!wResumed) StopAudioLevelsRegistration();
                mIsRecording = wResumed;
                mNeedsBackup = true;
            }
            else 
                mIsRecording = false;
        }
        public override void Record()
        {
            Record(true);
        }

        public override void RecordCommandsOnly()
        {
            if (CommandOnlyRecordingEvent != null)
            {
                CommandOnlyRecordingEvent(this, null);
            }

            Record(false);
        }
       
        public override void Play()
        {
            if (IsRecording) Stop();
            base.Play();
        }

        private void MModalInteractiveControl_audioLevel(AudioEventSource source, float level)
        {
            // Shifts the level up by 90 for the meter, so -90 becomes 0 and -30 becomes 60. Stop
            // sends -90 to clear the meter.
            BaseAudioControl.RaiseAudioLevelEvent((int)level + 90);
        }

        private void ReRegisterAudioEvent()
        {
        }

        private void StartAudioLevelsRegistration()
        {
            AudioEventSource source = mASyncRecognizer.getAudioEventSource();
            source.requireAudioLevelEvents(50);
            source.audioLevel += MModalInteractiveControl_audioLevel;
        }

        private void StopAudioLevelsRegistration()
        {
            if (mASyncRecognizer != null)
                mASyncRecognizer.getAudioEventSource().audioLevel -= MModalInteractiveControl_audioLevel;
        }

        public override void Stop()
        {
            base.Stop();
            if (_seekTimer != null && _seekTimer.Enabled)
                _seekTimer.Stop();
            // Runs under the InteractiveDevice lock, so pausing the recognizer does not interleave
            // with other code holding that lock.
            lock (AudioLib.Dictation.Devices.InteractiveDevice.Instance.lockASyncRecognizer)
            {
                if (mASyncRecognizer != null)
                {
                    if (StopRecordingEvent != null)
                    {
                        StopRecordingEvent(this, null);
                    }

                    mASyncRecognizer.pauseRecording();
                    MModalInteractiveControl_audioLevel(null, -90);
                    StopAudioLevelsRegistration();
                    // Boop receives whether recording was on before the flag is cleared on the
                    // next line.
                    this.Boop(mIsRecording);
                    mIsRecording = false;
                }
            }
        }

        public override bool IsRecording
        {
            get { return mIsRecording; }
        }

        public override bool BypassAudioSave
        {
            get { return false; }
        }

        #region Rewind/FF
        public override void RewindStop()
        {
            if ((_seekTimer != null && _seekTimer.Enabled))
                _seekTimer.Stop();
            base.RewindStop();
        }

        /// <summary>
        /// Rewind only starts when the editor control has a parent. It stops any playback or
        /// recording, keeps the current speed and lets the seek timer step backwards.
        /// </summary>
        public override void Rewind()
        {
            if ((axCdsEditorCtrl2 != null && axCdsEditorCtrl2.Parent != null))
            {
                if (IsPlaying || IsRecording) Stop();
                mPreviousPlaybackSpeed = PlaybackSpeed;
                _seekTimer.Start();
            }
        }

        public override void FastForward()
        {
            if (IsPlaying || IsRecording) Stop();
            base.FastForward();
        }
        #endregion

        public override void Close(ActionTypesMainAction aActionTypesMainAction)
        {
            // Saves the audio as WAV to the FileName chosen in LoadAudio, and only when a
            // recognizer exists and there is audio.
            if (mASyncRecognizer != null && AudioLenght > 0)
            {
                axCdsEditorCtrl2.SaveAudio(FileName, "WAV");
            }
        }


        #endregion

        #region Helper functions

        /// <summary>
        /// Runs on the loader thread held in mLoadAudioThread. Audio comes from mAudio first, then
        /// the recovery file, then the data store by dictation key; the data store needs
        /// credentials and a positive key. A key of 0 loads nothing and only clears the loading
        /// flag.
        /// </summary>
        internal override void LoadAudioThread()
        {
            try
            {
                _seekTimer.Elapsed += new System.Timers.ElapsedEventHandler(seekTimer_Elapsed);
                Console.WriteLine("In thread now.");
                if (mDictationKey != 0)
                {

                    byte[] lAudio = null;

                    if (mAudio != null) lAudio = mAudio;
                    else
                    {
                        //Check for recovery file
                        if (mRecoveryFile != null && mRecoveryFile.Length > 0)
                        {
                            try
                            {
                                lAudio = System.IO.File.ReadAllBytes(mRecoveryFile);
                            }
                            catch (System.IO.IOException)
                            {
                                //possible the recovery file was not found or could not be loaded. we should at least try the standard method
                                if (DataStore.LoginCredentials != null && mDictationKey > 0)
                                {
                                    lAudio = DataStore.GetDictation(mDictationKey);
                                }
                                lock (BaseAudioControl.mLoadAudioCriticalSec)
                                {
                                    if (mLoadAudioThread == System.Threading.Thread.CurrentThread)
                                        LoadAudio(lAudio);
                                }
                            }
                        }
                        else
                        {
                            //No recovery file. Let's load normally.
                            if (DataStore.LoginCredentials != null && mDictationKey > 0)
                            {
                                lAudio = DataStore.GetDictation(mDictationKey);
                            }
                        }
                    }

                    // A load whose dictation key was replaced meanwhile is dropped; the newer load
                    // runs instead.
                    lock (BaseAudioControl.mLoadAudioCriticalSec)
                    {
                        if (mLoadAudioThread == System.Threading.Thread.CurrentThread)
                            LoadAudio(lAudio);
                    }
                }
                else
                {
                    mIsAudioLoading = false;
                }

            }
            catch (System.Threading.ThreadAbortException)
            {

            }
        }

        /// <summary>
        /// Only stores the path; LoadAudioThread reads it on the next load.
        /// </summary>
        public override void LoadAudioFile(String aRecoveryFile)
        {
            mRecoveryFile = aRecoveryFile;
        }
        /// <summary>
        /// Marks the audio as loaded without touching the editor control.
        /// </summary>
        public void PretendLoadAudio()
        {
            IsAudioLoaded = true;
        }

        public override void LoadAudio(byte[] aWavBytes)
        {
            // Keeps the original array, so the one-byte marker still reaches the empty-audio case
            // below after aWavBytes is cleared.
            object lESData = aWavBytes;
            lock (BaseAudioControl.mLoadAudioCriticalSec)
            {
                // A one-byte array holding 1 marks audio missing from the archive. The user is
                // told without blocking, and the load continues as empty audio.
                if (aWavBytes != null && aWavBytes.Length == 1 && aWavBytes[0] == 1)
                {
                    RadMessageBoxHelper.BeginShowMessageBox(Lang.TheAudioFileIsNotCurrentlyAvailableInTheArchive + Environment.NewLine + Environment.NewLine + Lang.PleaseContactYourRISAdministrator);
                    aWavBytes = null;
                }

                //This is just a bug of mmodal. If we don't reset the recorder every time, we won't be able to playback again.
                ResolveInputOutputDevices();

                // The current speed is read before the devices are reset and applied again at the
                // end, so a reload keeps the user's speed. It stays 1.0 when no proxy exists.
                float wSpeed = 1.0f;
                if (AudioControlProxy != null)
                    wSpeed = axCdsEditorCtrl2.PlaybackSpeed;

                // Negative keys still go through the load, so a new dictation gets a file name and
                // empty audio. With no data and a non-negative key, only the loading flag is
                // cleared.
                if (lESData != null || mDictationKey < 0)
                {
                    //load the audio into a file and plug it in to mmodal

                    if (!System.IO.Directory.Exists(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\"))
                    {
                        System.IO.Directory.CreateDirectory(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\");
                    }

                    // Each load gets a new unique .es path under DictationFiles, kept in FileName
                    // for Close to save into.
                    string wFilePath = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\" + Guid.NewGuid().ToString() + ".es";
                    int retries = 0;
                    int waits = 0;
                    bool successfulLoad = false;

                    // Empty audio is loaded when there is no data, when the data is the one-byte
                    // marker, or, without a recovery file, when a negative key has no in-memory
                    // audio or the data is empty. For example, key -1 with mAudio null and no
                    // recovery file starts a blank recording.
                    if ((mRecoveryFile == null && ((mDictationKey < 0 && mAudio == null) || ((byte[])lESData).Length == 0)) || lESData == null || ((byte[])lESData).Length == 1)
                    {
                        successfulLoad = true;
                        if (axCdsEditorCtrl2 != null)
                            axCdsEditorCtrl2.GetAudioPlayer().LoadEmptyAudio();
                        FileName = wFilePath;
                    }
                    else
                    {
                        // Up to 10 attempts are made. Each streams the bytes into the control and
                        // waits in 100 ms steps for CanPlayback; any exception, the timeout
                        // included, counts as one retry.
                        while (true)
                        {
                            try
                            {
                                FileName = wFilePath;
                                axCdsEditorCtrl2.LoadAudioFromMemory(ref lESData);
                                axCdsEditorCtrl2.AudioStreamingComplete();
                                // Audio never reported as playable fails the attempt once the
                                // waits add up to 10 seconds, so the lock is not held forever.
                                while (!axCdsEditorCtrl2.CanPlayback())
                                {
                                    if (++waits > 100)
                                        throw new TimeoutException();
                                    System.Threading.Thread.Sleep(100);
                                }
                                successfulLoad = true;
                            }
                            catch
                            {
                                retries++;
                            }
                            if (retries >= 10)
                                break;
                            else if (successfulLoad)
                                break;
                        }
                    }
                    // After 10 failed attempts, a load with a recovery file falls back to empty
                    // audio and is still marked loaded. Without a recovery file, IsAudioLoaded is
                    // left unset.
                    if (retries == 10 && !successfulLoad)
                    {
                        if (mRecoveryFile != null && mRecoveryFile.Length > 0)
                        {
                            successfulLoad = true;
                            if (axCdsEditorCtrl2 != null)
                                axCdsEditorCtrl2.GetAudioPlayer().LoadEmptyAudio();
                            FileName = wFilePath;
                        }
                    }
                    if (successfulLoad)
                    {
                        mIsAudioLoading = false;
                        IsAudioLoaded = true;
                    }
                    if (axCdsEditorCtrl2 != null)
                        axCdsEditorCtrl2.PlaybackSpeed = wSpeed;

                }
                else
                {
                    mIsAudioLoading = false;
                }
            }

        }

        /// <summary>
        /// Ends the rewind stepping that seekTimer_Elapsed does; a failure is logged as a warning.
        /// </summary>
        public void Audio_Stop()
        {
            try
            {
                if (_seekTimer.Enabled)
                {
                    _seekTimer.Stop();
                }
            }
            catch(Exception ex) 
            {
                Logger.WriteWarning("failed to stop editor playback" + ex.Message);
            }
        }

        private void seekTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            try
            {
                // The timer is stopped while a step runs and restarted in finally only while
                // nothing is playing, so ticks do not overlap and starting playback ends the
                // rewind.
                _seekTimer.Stop();
                if (IsPlaying) return;

                IAudioPlayer audioplayer = axCdsEditorCtrl2.GetAudioPlayer();
                int curPlayPos = axCdsEditorCtrl2.GetPlaybackPos();
                int audiolen = axCdsEditorCtrl2.GetPlaybackLengthDownloaded();

                int seekoffset = 0;

                //get user config to see the playback speed.
                seekoffset = (int)(_seekTimer.Interval * -1 * (float)Config.GetRwdFwdSpeed(DataStore.UserConfig, DataStore.UserKey).CurrentValue);

                int newPlayPos = curPlayPos + seekoffset;
                // Targets outside 0 to the downloaded length are clamped to the nearer end and the
                // stepping is stopped. Every branch writes PlaybackSpeed back to the control.
                if (newPlayPos > audiolen) //playing past the end
                {
                    axCdsEditorCtrl2.SetPlaybackPos(audiolen);
                    axCdsEditorCtrl2.PlaybackSpeed = (float)PlaybackSpeed;
                    Audio_Stop();
                }
                else if (newPlayPos <= 0) // rewinding past the start
                {
                    axCdsEditorCtrl2.SetPlaybackPos(0);
                    axCdsEditorCtrl2.PlaybackSpeed = (float)PlaybackSpeed;
                    Audio_Stop();
                }
                else
                {
                    axCdsEditorCtrl2.SetPlaybackPos(newPlayPos);
                    axCdsEditorCtrl2.PlaybackSpeed = (float)PlaybackSpeed;
                }
            }
            catch (Exception ex)
            {
                // A control whose COM object was released leaves the timer unusable, so the timer
                // is disposed and set to null. The null checks in Stop, RewindStop and finally
                // then skip it.
                if(ex.Message == "COM object that has been separated from its underlying RCW cannot be used.")
                {
                    if (_seekTimer != null)
                    {
                        _seekTimer.Stop();
                        _seekTimer.Dispose();
                        _seekTimer = null;
                    }
                }
            }
            finally
            {
                if(_seekTimer != null && !IsPlaying)
                    _seekTimer.Start();

            }
        }
        #endregion

        #region Export code

        /// <summary>
        /// Writes WAV to the given path, only when a recognizer exists and the audio has length.
        /// </summary>
        public override void ExportAudio(string aPath)
        {
            if (mASyncRecognizer != null && AudioLenght > 0)
            {
                axCdsEditorCtrl2.SaveAudio(aPath, "WAV");
            }
        }

        public override void ExportAudioEncrypted(string aPath)
        {
            if (mASyncRecognizer != null && AudioLenght > 0)
            {
                axCdsEditorCtrl2.SaveAudio(aPath, "WAV");
                // After the WAV export, the capture factory converts the file named from mFileName
                // with .wav into an encrypted file with .audio. The aPath argument is passed only
                // to SaveAudio.
                CaptureFactory pCaptureFactory = new ANYMODALCAPTURECTRLLib.CaptureFactoryClass();
                pCaptureFactory.convertWavFileToEsFileEncrypted(mFileName + ".wav", mFileName + ".audio", false, "<AUDIO_ENCRYPTION_KEY>", "");
            }
        }
        #endregion
    }
}
