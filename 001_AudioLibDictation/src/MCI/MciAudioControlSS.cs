/*
 * Drives dictation playback and recording through a shared MCI capture proxy, naming this
 * instance's session with a GUID alias that is passed on every proxy call. Loading writes WAV
 * bytes, either supplied by the caller or fetched by dictation key, to a randomly named file under
 * a DictationFiles folder and opens the session on that file; with no bytes it opens an empty
 * session for recording. The transport methods call the proxy and then update the playing,
 * recording and paused flags together, usually clearing the other two. Two WinForms timers do the
 * periodic work: one steps the position while rewind or fast forward is held, the other reports
 * the input level while recording. Close writes non-empty audio back to the same file before
 * closing the session.
 */
using CommonLib;
using CommonLib.Configuration;
using Localization;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;

namespace AudioLib.Dictation.MCI
{
    public class MciAudioControlSS : BaseAudioControl
    {
        /// <summary>
        /// Ticks every 100 ms while rewind or fast forward is held, and each tick moves the
        /// position by the proxy's SeekOffset.
        /// </summary>
        private Timer mSeekTimer;
        /// <summary>
        /// Polls every 50 ms during recording and stops itself on the first tick after recording
        /// ends.
        /// </summary>
        private Timer mAudioLevelTimer;
       
        /// <summary>
        /// Taken from the proxy's static Instance, so the proxy is shared and mAlias is what
        /// separates this control's session from others.
        /// </summary>
        private MciCaptureCtrlProxySS MciCaptureCtrl;

        private bool mIsRecording;
        private bool mIsPlaying;
        private bool mIsPaused;
        private bool mIsSeeking;
        private string mAlias;
        /// <summary>
        /// Cached length, returned unchanged while the proxy is not initialized.
        /// </summary>
        private int mAudioLength;
     
        public MciAudioControlSS(string aAccessionNumber, IWin32Window aOwner) : base(aOwner)
        {
            HasRecordingCapability = true;
            HasOverwriteCapability = true;
            SetInitialRecordingMode();
            MciCaptureCtrl = MciCaptureCtrlProxySS.Instance;
            mAlias = Guid.NewGuid().ToString();
            mSeekTimer = new Timer();
            mSeekTimer.Interval = 100;
            mSeekTimer.Tick += mSeekTimer_Tick;
            mAudioLevelTimer = new Timer();
            mAudioLevelTimer.Interval = 50;
            mAudioLevelTimer.Tick += mAudioLevelTimer_Tick;
        }

        public override bool IsPlaying
        {
            // The assignment latches the flag off once Position reaches AudioLenght, so playback
            // that runs to the end reads as stopped without any Stop call. When mIsPlaying is
            // already false, the && short-circuits and the proxy is not queried.
            get { return mIsPlaying = mIsPlaying && this.Position < this.AudioLenght; }
        }

        public override bool IsRecording
        {
            get { return mIsRecording; }
        }

        public override int AudioLenght
        {
            get {
                if (MciCaptureCtrl.IsInitialized)
                    mAudioLength = MciCaptureCtrl.GetLength(mAlias);
                return mAudioLength;
            }
        }

        public override bool BypassAudioSave => false;

        public override int Position
        {
            get { return MciCaptureCtrl.GetPosition(mAlias); }
            set { MciCaptureCtrl.SetPosition(mAlias, value); }
        }

        public override object AudioControlProxy
        {
            get { return MciCaptureCtrl; }
            set { MciCaptureCtrl = (MciCaptureCtrlProxySS)value; }
        }

        public override float PlaybackSpeed
        {
            get { return MciCaptureCtrl.PlayBackSpeed / 1000.0f; }
            // The incoming speed is a factor scaled to an integer per mille, e.g. 1.5 becomes
            // 1500; the getter scales the proxy's value back to a factor.
            set { MciCaptureCtrl.SetPlayBackSpeed(mAlias, (int)(value * 1000.0f)); }
        }

        public override string PlaybackDevice
        {
            // Reads the persisted per-user setting rather than asking the proxy or the base class.
            get {
                return Config.GetMciOutputDevice(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue;
            }
            set {
                try
                {
                    // The steps run in order inside one try: if the proxy call throws, the base
                    // already holds the new value but the config is not saved, and the failure is
                    // only logged.
                    base.PlaybackDevice = value;
                    MciCaptureCtrl.SetOutputDevice(mAlias, value);
                    Config.SetMciOutputDevice(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey, value);
                }
                catch
                {
                    Debug.WriteLine("Failed to set playback device");
                }

            }
        }
        public override string RecordingDevice
        {
            get {
                return Config.GetMciInputDevice(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue;
            }
            set {
                try
                {
                    base.RecordingDevice = value;
                    MciCaptureCtrl.SetInputDevice(mAlias, value);
                    Config.SetMciInputDevice(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey, value);
                }
                catch
                {
                    Debug.WriteLine("Failed to set recording device");
                }
            }
        }

        public override void SetDictationKey(int aDictationKey)
        {
            SetDictationKey(aDictationKey, null);
        }

        public override string[] GetAvailablePlaybackDevices()
        {
            var devices = MciCaptureCtrl.GetAvailablePlaybackDevices();
            // This also refreshes HasPlayBackDevices on each call, and LoadAudio(byte[]) uses the
            // call to decide whether to load at all.
            HasPlayBackDevices = (devices.Length > 0);
            return devices;
        }
        public override string[] GetAvailableRecordingDevices()
        {
            var devices = MciCaptureCtrl.GetAvailableRecordingDevices();
            HasRecordingDevices = (devices.Length > 0);
            return devices;
        }

        public override void SetDictationKey(int aDictationKey, byte[] aAudio)
        {
            // Resets the loaded state and loads at once only when AutoLoadDictation is on and no
            // load is running; otherwise the key and bytes wait for a later LoadAudio call.
            mIsAudioLoaded = false;
            mDictationKey = aDictationKey;
            mAudio = aAudio;
            if (AutoLoadDictation && !mIsAudioLoading)
            {
                LoadAudio();
            }
        }

        internal override void LoadAudio()
        {
            byte[] wavAudio = null;
            mIsAudioLoading = true;
            // Key 0 leaves wavAudio null, which LoadAudio(byte[]) turns into an empty session. For
            // a non-zero key, bytes passed to SetDictationKey take precedence over fetching from
            // the data store.
            if (mDictationKey != 0)
            {
                if (mAudio != null)
                {
                    wavAudio = mAudio;
                }
                else
                {
                    wavAudio = WCFClient.DataStore.GetDictation(mDictationKey);
                }
            }
            try
            {
                LoadAudio(wavAudio);
            }
            catch
            {
                // A failed load clears the flag, so the next automatic load still runs.
                mIsAudioLoading = false;
                throw;
            }
        }

        public override void LoadAudio(byte[] aWavBytes)
        {
            // With no playback device the method loads nothing and only clears the loading flag.
            if (GetAvailablePlaybackDevices().Length > 0)
            {
                mIsAudioLoading = true;

                //validate audio.
                if (aWavBytes != null)
                {
                    // A one-byte payload whose value is 1 is a marker that the archive lacks the
                    // audio: the warning is shown and the load continues as an empty session. A
                    // single byte of any other value is written out like normal audio.
                    if (aWavBytes.Length == 1)
                    {
                        if (aWavBytes[0] == 1)
                        {
                            //audio does not exist on archive, show warning message.
                            RadMessageBoxHelper.BeginShowMessageBox(Lang.TheAudioFileIsNotCurrentlyAvailableInTheArchive + Environment.NewLine + Environment.NewLine + Lang.PleaseContactYourRISAdministrator, null);
                            aWavBytes = null;
                        }

                    }
                }

                //Check that path exists, create if needed.
                if (!Directory.Exists(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\"))
                {
                    Directory.CreateDirectory(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\");
                }
                // A random name means each load writes a new file, and FileName is also where
                // Close later saves.
                FileName = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".wav";

                if (aWavBytes != null)
                {
                    File.WriteAllBytes(FileName, aWavBytes);
                    // LoadAudioFile opens the session on the FileName field set just above.
                    LoadAudioFile(FileName);

                    if (Config.GetOpenAtEndOfDictation(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue)
                    {
                        // SeekToPosition also stops any transport and boops, and here it moves to
                        // the end when the user setting asks for it.
                        this.SeekToPosition(AudioLenght);
                    }

                }

                else
                {
                    // With no bytes the session is opened without a file, so a recording starts
                    // from empty.
                    MciCaptureCtrl.Initialize(mAlias);
                    IsAudioLoaded = true;
                    mIsAudioLoading = false;
                }
                ResolveInputOutputDevices();
            }
            else
            {
                mIsAudioLoading = false;
            }
        }

        public override void LoadAudioFile(string aFileName)
        {
            //Check that path exists, create if needed.
            if (!Directory.Exists(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\"))
            {
                Directory.CreateDirectory(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\DictationFiles\");
            }
            mIsAudioLoading = true;
            // The session is opened on the FileName field, not on aFileName.
            MciCaptureCtrl.Initialize(mAlias, FileName);
            ResolveInputOutputDevices();
            IsAudioLoaded = true;
            mIsAudioLoading = false;
        }

        public override void SeekToPosition(int aPosition)
        {
            // Captured before Stop clears mIsRecording, so Boop is told whether recording was
            // active before the seek.
            var wasRecording = this.IsRecording;
            if (IsPlaying || IsRecording)
            {
                Stop();
            }
            // The position is not clamped here; Play clamps its auto-rewind target to 0 before
            // calling this.
            MciCaptureCtrl.SetPosition(mAlias, aPosition);
            Boop(wasRecording);
        }

        public override void ExportAudio(string aPath)
        {
            if (IsPlaying || IsRecording)
            {
                Stop();
            }
            // Any playback or recording is stopped above before the proxy writes the session to
            // aPath.
            MciCaptureCtrl.Save(mAlias, aPath);
            var autoSavePath = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\Reporting\autosave\" + WCFClient.DataStoreBase.UserName.ToLower();
            var unForcedExport = !aPath.Contains(autoSavePath);
            MciCaptureCtrl.Save(mAlias, aPath);
        }

        public override void ExportAudioEncrypted(string aPath)
        {
        }

        public override void Rewind()
        {
            // The offset is the tick interval times the configured speed. For example, with a
            // speed of 3 each 100 ms tick moves 300 ms, so holding the key covers three seconds of
            // audio per second.
            MciCaptureCtrl.SeekOffset = (int)(mSeekTimer.Interval * (float)Config.GetRwdFwdSpeed(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue);
            if (IsPlaying || IsRecording)
            {
                Stop();
            }
            mSeekTimer.Start();
            // Boop receives false here, because if recording was active, Stop has just cleared
            // mIsRecording.
            Boop(mIsRecording);
            mIsSeeking = true;
            mIsPlaying = mIsRecording = mIsPaused = false;
        }

        private void mAudioLevelTimer_Tick(object sender, EventArgs e)
        {
            if (IsRecording)
            {
                var audioLevel = MciCaptureCtrl.GetAudioLevel(mAlias);
                RaiseAudioLevelEvent(audioLevel);
            }
            else
            {
                RaiseAudioLevelEvent(0);
                mAudioLevelTimer.Stop();
            }
        }

        private void mSeekTimer_Tick(object sender, EventArgs e)
        {

            // Rewind and FastForward do not set LastSeekedDirection themselves, so it must already
            // hold the wanted direction, and any other value makes a tick do nothing.
            if (LastSeekedDirection == SeekDirection.Forward)
            {
                MciCaptureCtrl.Seek(mAlias, true, false);
            }
            else if (LastSeekedDirection == SeekDirection.Rewind)
            {
                MciCaptureCtrl.Seek(mAlias, false, false);
            }
        }

        public override void RewindStop()
        {
            mSeekTimer.Stop();
            mIsSeeking = false;
            // Playback resumes only if wasPlayingPriorToRewind is set and the auto-playback
            // setting is on; Record clears that flag. FastForwardStop never resumes playback.
            if (wasPlayingPriorToRewind && Config.GetDictationControlEnableRwdAutoPlayBack(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue)
            {
                this.Play();
            }
        }

        public override void FastForward()
        {
            MciCaptureCtrl.SeekOffset = (int)(mSeekTimer.Interval * (float)Config.GetRwdFwdSpeed(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue);
            if (IsPlaying || IsRecording)
            {
                Stop();
            }
            mSeekTimer.Start();
            Boop(mIsRecording);
            mIsSeeking = true;
            mIsPlaying = mIsRecording = mIsPaused = false;
        }

        public override void FastForwardStop()
        {
            mSeekTimer.Stop();
             mIsSeeking = false;
        }

        public override void Play()
        {
            //Auto rewind dictation
            int rwd = Config.GetDictationControlAutoRewindOnPlayBackSeconds(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue;
            // Auto-rewind counts in milliseconds. For example, 3 seconds at position 2000 gives
            // 2000 − 3000 = −1000, which is clamped to 0, and SeekToPosition stops any transport
            // first.
            if (rwd > 0)
            {
                var position = this.Position - (1000 * rwd);
                position = position < 0 ? 0 : position;
                this.SeekToPosition(position);
            }

            MciCaptureCtrl.Play(mAlias);
            Boop(mIsRecording);
            mIsPlaying = true;
            mIsRecording = mIsPaused = false;
        }


        public override void Stop()
        {
            MciCaptureCtrl.Stop(mAlias);
            Boop(mIsRecording);
            mIsPlaying = mIsRecording = mIsPaused = false;
        }

        public override void Record()
        {
            // If recording is not allowed or the control is read-only, only the recording flag is
            // cleared and the proxy is not called.
            if (this.AllowRecording && !ReadOnly)
            {
                // Beeps whenever there are no login credentials, and otherwise only when the
                // user's beep setting is on.
                if (WCFClient.DataStoreBase.LoginCredentials == null || Config.GetBeepOnRecordStart(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue )
                {
                    Console.Beep();
                }

                this.wasPlayingPriorToRewind = false;
                // Started before recording begins, and the level timer stops itself on the first
                // tick that finds recording ended.
                mAudioLevelTimer.Start();
                // Passes true only in Overwrite mode; any other RecordingMode records with false.
                MciCaptureCtrl.Record(mAlias, this.RecordingMode == RecordingMode.Overwrite);
                mIsRecording = true;
                mIsPlaying = mIsPaused = false;
                // Recording marks the dictation as changed and as needing a backup, even before
                // any audio is captured.
                HasChanges = true;
                mNeedsBackup = true;
            }
            else
            {
                mIsRecording = false;
            }
        }




        public override void RecordCommandsOnly()
        {
        }

        public override void ConcludeRecording()
        {
        }

        public override void Close(ActionTypesMainAction aActionTypesMainAction)
        {
            // Saves only when AudioLenght is above zero, so an empty session does not overwrite
            // FileName. AudioLenght refreshes from the proxy only while it is initialized.
            if (AudioLenght > 0)
            {
                MciCaptureCtrl.Save(mAlias, FileName);
            }
            MciCaptureCtrl.Close(mAlias);
            mIsPlaying = mIsRecording = mIsPaused = false;
        }

        internal override void ResolveInputOutputDevices()
        {
            // The device names come from the getters, which read the stored per-user settings.
            MciCaptureCtrl.SetInputDevice(mAlias, this.RecordingDevice);
            MciCaptureCtrl.SetOutputDevice(mAlias, this.PlaybackDevice);
        }

        public override void Dispose()
        {
            base.Dispose();
            
            // Releases only this instance's session on the shared proxy, identified by mAlias.
            MciCaptureCtrl.Dispose(mAlias);
        }
    }
}
