/*
 * Drives a capture control proxy that both records and plays dictation, keeping each dictation as
 * a job file with a new GUID name in the output folder's DictationFiles directory. A background
 * thread picks a recovery file, bytes passed in, or a download by dictation key, then hands the
 * bytes to LoadAudio(byte[]), which opens the job inside mLoadAudioCriticalSec. SetDictationKey
 * and Dispose abort a running load while holding that same lock. Device names are read from and
 * written to the interactive device's recognizer audio source as well as to the proxy. Transport
 * calls go straight to the proxy and pass Boop the recording state from before the call, and
 * export completes the job, copies its file, then reloads it into a new job.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ANYMODALCAPTURECTRLLib;
using CommonLib;
using CommonLib.Configuration;
using CommonLib.Helpers;
using Localization;
using WCFClient;
using ConfigCommon = CommonLib.Configuration.Config;

namespace AudioLib.Dictation.MModal
{
    public class MModalRecorderControl : BaseAudioControl
    {
        /// <summary>
        /// Created in the constructor and set to null in Dispose. Members that check it for null do
        /// nothing afterwards.
        /// </summary>
        private CdsCaptureCtrlProxy CdsCaptureCtrl;
        /// <summary>
        /// Path for the next load thread to try first; it is cleared once that file has loaded.
        /// </summary>
        private string mRecoveryFile;
        private Thread mLoadAudioThread;

      

        public override void Dispose()
        {
            base.Dispose();

            // The abort is issued while holding the load lock, so it cannot interrupt a job being
            // opened in LoadAudio(byte[]).
            if (mLoadAudioThread != null && mLoadAudioThread.IsAlive)
                lock (mLoadAudioCriticalSec)
                {
                    mLoadAudioThread.Abort();
                }

            if (this.CdsCaptureCtrl != null)
            {
                CdsCaptureCtrl = null;
            }
        }

        public override string FileName
        {
            get
            {
                return mFileName;
            }
            set
            {
               mFileName = value;
            }
        }

        /// <summary>
        /// The speed is only stored here. It takes effect when Play passes it to PlaybackStart, so
        /// a change during playback waits for the next Play.
        /// </summary>
        private float mPlaybackSpeed = 1;
        public override float PlaybackSpeed
        {
            get
            {
                return this.mPlaybackSpeed;
            }
            set
            {
                this.mPlaybackSpeed = value;
            }
        }

        public override string PlaybackDevice
        {
            get
            {
                // Read back from the recognizer's audio source, not from the base class.
                var dm = AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                return dm.getPlaybackDeviceName();
            }
            set
            {
                try
                {
                    // Base, audio source and proxy are updated in that order, and a throw at any
                    // step leaves the earlier changes in place. In selectDevice, 1 means playback
                    // and 0 means recording.
                    base.PlaybackDevice = value;
                    var dm = AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                    dm.setPlaybackDevice(value);
                    CdsCaptureCtrl.selectDevice(value, 1);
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
                var dm = AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                return dm.getDeviceName();
            }
            set
            {
                try
                {
                    base.RecordingDevice = value;
                    // Same order as the playback setter; a failure is only written to debug
                    // output.
                    var dm = AudioLib.Dictation.Devices.InteractiveDevice.Instance.mASyncRecognizer.getAudioEventSource();
                    dm.setRecordingDevice(value);
                    CdsCaptureCtrl.selectDevice(value, 0);
                }
                catch
                {
                    System.Diagnostics.Debug.WriteLine("Failed to set recording device");
                }
            }
        }

        public override object AudioControlProxy
        {
            get { return CdsCaptureCtrl; }
            set { CdsCaptureCtrl = (CdsCaptureCtrlProxy)value; }
        }

        public override bool BypassAudioSave
        {
            get
            {
                return false;
            }
        }

        public override bool IsPlaying
        { get { return CdsCaptureCtrl != null && CdsCaptureCtrl.IsPlaying; } }

        public override bool IsRecording
        { get { return CdsCaptureCtrl != null && CdsCaptureCtrl.IsRecording; } }

        public override int AudioLenght
        {
            get
            {
                if (CdsCaptureCtrl != null)
                    return CdsCaptureCtrl.GetMaxPosition();
                else
                    return 0;
            }
        }

        public override int Position
        {
            get
            {
                if (CdsCaptureCtrl != null)
                    return CdsCaptureCtrl.GetCurrentPos();
                else
                    return 0;
            }
            set
            {
                if (CdsCaptureCtrl != null)
                    SeekToPosition(value);
            }
        }

        public override void SeekToPosition(int aPosition)
        {
            if (CdsCaptureCtrl != null)
            {
                // The state is captured before the move for Boop. Unlike the editor-based control,
                // this does not stop playback first.
                var isRecording = IsRecording;
                CdsCaptureCtrl.SetPosition(aPosition);
                Boop(isRecording);
            }
        }

        public override void Rewind()
        {
            if (CdsCaptureCtrl != null)
            {
                var isRecording = IsRecording;
                // Rewinding continues in the proxy until RewindStop calls RwdStop.
                CdsCaptureCtrl.RwdStart();
                Boop(isRecording);
            }
        }

        public override void RewindStop()
        {
            if (CdsCaptureCtrl != null)
            {
                CdsCaptureCtrl.RwdStop();
                // Resuming goes through Play, so the auto-rewind setting applies again on restart.
                if (wasPlayingPriorToRewind)
                {
                    if (((AConfigSettingBool)ConfigCommon.GetDictationControlEnableRwdAutoPlayBack(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue)
                        Play();
                }                
            }
        }

        public override void FastForward()
        {
            if (CdsCaptureCtrl != null)
            {
                var isRecording = IsRecording;
                CdsCaptureCtrl.FFwdStart();
                Boop(isRecording);
            }
        }

        public override void FastForwardStop()
        {
            if (CdsCaptureCtrl != null)
            {
                CdsCaptureCtrl.FFwdStop();
            }
        }

        public override void Play()
        {
            if (CdsCaptureCtrl != null)
            {
                // Example: at position 5000 with 2 seconds configured, playback starts from 3000
                // at mPlaybackSpeed. Any negative target is clamped to 0.
                int aRewindSeconds = ((AConfigSettingInt)Config.GetDictationControlAutoRewindOnPlayBackSeconds(DataStoreBase.UserConfig,
                                                                          DataStoreBase.UserKey)).CurrentValue;
                var lIsRecording = IsRecording;
                if (aRewindSeconds > 0)
                {
                    var rewindTo = Position - (1000 * aRewindSeconds);
                    rewindTo = rewindTo < 0 ? 0 : rewindTo;
                    SeekToPosition(rewindTo);
                }

                CdsCaptureCtrl.PlaybackStart(mPlaybackSpeed);
                Boop(lIsRecording);
            }
        }

        public override void Stop()
        {
            if (CdsCaptureCtrl != null)
            {
                var lIsRecording = IsRecording;
                CdsCaptureCtrl.Stop();
                Boop(lIsRecording);
            }
        }

        public override void Record()
        {
            // Without AllowRecording, or when ReadOnly is set, the call does nothing, not even
            // beep.
            if (AllowRecording && !ReadOnly)
            {
                // With login credentials the beep depends on the user setting; without them it
                // always beeps.
                if (DataStoreBase.LoginCredentials != null)
                {
                    if ((bool)CommonLib.Configuration.Config.GetBeepOnRecordStart(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue)
                        System.Console.Beep();
                }
                else
                {
                    // Login wasnt called so we are not running on a workstation ... no beep 
                    System.Console.Beep();
                }

                // 1 selects insert mode and 0 any other mode. The change and backup flags are set
                // right after recording starts.
                CdsCaptureCtrl.RecordStart(RecordingMode == RecordingMode.Insert ? 1 : 0);
                HasChanges = true;
                mNeedsBackup = true;
            }
        }

        public override void RecordCommandsOnly()
        {
            // This control offers no command-only recording; it only tells the user so.
            RadMessageBoxHelper.ShowMessageBox(Control.FromHandle(mOwner.Handle), "Voice commands not supported in batch mode", "Record voice commands only", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
        }

        public MModalRecorderControl( IWin32Window aOwner )
            : base( aOwner )
        {
            HasRecordingCapability = true;
            HasOverwriteCapability = true;
            this.SetInitialRecordingMode();
            // The proxy is created last, after the capabilities and the initial mode are set.
            CdsCaptureCtrl = new CdsCaptureCtrlProxy();
        }

        #region 'Loading'

        public override void SetDictationKey( int aDictationKey )
        {
            SetDictationKey(aDictationKey, null);
        }

        public override void SetDictationKey(int aDictationKey, byte[] aAudio)
        {
            // A load already in progress is stopped and started again below with the new key.
            if (AutoLoadDictation && mLoadAudioThread != null && mLoadAudioThread.IsAlive)
                lock (mLoadAudioCriticalSec)
                {
                    mLoadAudioThread.Abort();
                }
            // Cleared before the new key is stored, so IsAudioLoaded stays false until the new
            // load finishes.
            mIsAudioLoaded = false;
            mDictationKey = aDictationKey;
            mAudio = aAudio;
            if (AutoLoadDictation)
                LoadAudio();
        }

        internal override void LoadAudio()
        {
            // Both flags are set before the thread starts, so callers see a load in progress right
            // away.
            mIsAudioLoaded = false;
            mIsAudioLoading = true;
            mLoadAudioThread = new Thread(LoadAudioThread);
            mLoadAudioThread.Start();
        }

        public override void LoadAudioFile(string aRecoveryFile)
        {
            // The recovery path is stored before the thread starts, and the thread checks it
            // first.
            this.mRecoveryFile = aRecoveryFile;
            mIsAudioLoaded = false;
            mIsAudioLoading = true;
            mLoadAudioThread = new Thread(LoadAudioThread);
            mLoadAudioThread.Start();
        }

        private void LoadAudioThread()
        {
            try
            {
                Console.WriteLine("In thread now.");
                if (this.mRecoveryFile != null && this.mRecoveryFile.Length > 0)
                {
                    try
                    {
                        // LoadAudio(byte[]) runs on this thread and takes the lock itself. The key
                        // changes and the path is cleared only after the read succeeds, so later
                        // loads take the normal branch.
                        this.LoadAudio(System.IO.File.ReadAllBytes(this.mRecoveryFile));
                        this.mDictationKey = -100;
                        this.mRecoveryFile = null;
                    }
                    catch (IOException)
                    {
                        // If the recovery file cannot be read, this falls back to passed bytes or
                        // a download, but only for a positive key; otherwise null opens an empty
                        // job.
                        object lWavData = null;
                        if (mDictationKey > 0)
                        {
                            if (mAudio != null)
                                lWavData = mAudio;
                            else
                                lWavData = DataStore.GetDictation(mDictationKey);
                        }
                        this.LoadAudio(((byte[])lWavData));
                    }
                }
                else
                {
                    object lWavData = null;

                    // Passed bytes take precedence over the key; a key of 0 or below with no bytes
                    // gives null and an empty job.
                    if (mAudio != null)
                        lWavData = mAudio;
                    else if (mDictationKey > 0)
                        lWavData = DataStore.GetDictation(mDictationKey);

                    LoadAudio(((byte[])lWavData));
                }
                // Devices are selected on this thread after the job is open.
                ResolveInputOutputDevices();
            }
            catch (ThreadAbortException ex)
            {
            }
            catch (Exception exception)
            {
                // Any other failure is logged, and the thread ends.
                Logger.WriteCriticalError(exception.ToString());
            }
        }

        public override void LoadAudio(byte[] aWavBytes)
        {
            //Lock critical section...
            try
            {
                lock (mLoadAudioCriticalSec)
                {
                    // The archive marker is reported and replaced by null, so an empty job is
                    // opened instead.
                    if (aWavBytes != null && aWavBytes.Length == 1 && aWavBytes[0] == 1)
                    {
                        RadMessageBoxHelper.BeginShowMessageBox(
                            Lang.TheAudioFileIsNotCurrentlyAvailableInTheArchive + Environment.NewLine + Environment.NewLine + Lang.PleaseContactYourRISAdministrator);
                        aWavBytes = null;
                    }

                    // The folder is created when needed, each time a load runs.
                    if (!Directory.Exists(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\DictationFiles\\"))
                    {
                        Directory.CreateDirectory(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\DictationFiles\\");
                    }

                    // A new GUID file name for every load means a reload never reuses the previous
                    // job file.
                    FileName = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\DictationFiles\\" + Guid.NewGuid().ToString() + ".es";
                    
                    if (aWavBytes != null && aWavBytes.Length > 0)
                    {
                        CdsCaptureCtrl.newJob(FileName, aWavBytes, false);
                        // With the open-at-end setting on, the position jumps to the end, ready
                        // for adding more dictation.
                        if ((bool)Config.GetOpenAtEndOfDictation(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue)
                        {
                            CdsCaptureCtrl.SetPosition(CdsCaptureCtrl.GetMaxPosition());
                        }
                    }
                    else 
                    {
                        //This allows us to tag metadata using capture.ctrl style tags
                        CdsCaptureCtrl.newJob(FileName, null, true);
                    }

                    mIsAudioLoading = false;
                    // Errors are logged and also clear mIsAudioLoading, so later automatic loads
                    // still run.
                    IsAudioLoaded = true;
                }
            }
            catch (Exception exception)
            {
                // Any failure, including a folder or file error, clears the loading flag and is
                // logged; IsAudioLoaded is not set.
                mIsAudioLoading = false;
                Logger.WriteCriticalError("Unabled to load audio with exception: " + exception.Message);
            }
        }

        public override void Close(WCFClient.ServiceReference.ActionTypesMainAction aActionTypesMainAction)
        {
            // Completing the job closes its file, which ExportAudio relies on before copying.
            CdsCaptureCtrl.completeJob(aActionTypesMainAction);
           
        }

        public override void ConcludeRecording()
        {

            if (CdsCaptureCtrl != null)
            {
                CdsCaptureCtrl.ConcludeRecording();
            }
        }

        internal override void ResolveInputOutputDevices()
        {
            // Both names are read back from the recognizer audio source and selected on the proxy,
            // with 0 for recording and 1 for playback.
            CdsCaptureCtrl.selectDevice(RecordingDevice, 0);
            CdsCaptureCtrl.selectDevice(PlaybackDevice, 1);
        }
        #endregion

        public int GetMaxPosition()
        {
            // Same value as AudioLenght; 0 when there is no proxy.
            if(CdsCaptureCtrl != null)
                return CdsCaptureCtrl.GetMaxPosition();
            return 0;
        }

        public string GetWavPath()
        {
            if (CdsCaptureCtrl != null)
                return CdsCaptureCtrl.GetWavPath();
            // An empty string when there is no proxy.
            return "";
        }

        public override string[] GetAvailablePlaybackDevices()
        {
            // A new factory is created on every call, and HasPlayBackDevices is updated from the
            // result.
            ICaptureFactory factory = new CaptureFactoryClass();
            var availableDevices = ((object[])factory.getAvailablePlaybackDevices()).Cast<string>().ToArray();
            HasPlayBackDevices = availableDevices.Length > 0;
            return availableDevices;
        }

        public override string[] GetAvailableRecordingDevices()
        {
            ICaptureFactory factory = new CaptureFactoryClass();
            var availableDevices = ((object[])factory.getAvailableRecordingDevices()).Cast<string>().ToArray();
            HasRecordingDevices = availableDevices.Length > 0;
            return availableDevices;
        }

        #region 'Exporting'

        public override void ExportAudio(string aPath)
        {
            try
            {
                // Ignore closing if we are exporting from the autosave folder.
                var lAutoSaveFolder = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\Reporting\\autosave\\" + DataStoreBase.UserName.ToLower();
                // Example: a target path inside autosave plus the lowercased user name skips both
                // closing and reloading, so the job stays open while its file is copied.
                var lShouldCloseFile = !aPath.Contains(lAutoSaveFolder);
                if (lShouldCloseFile)
                    Close(WCFClient.ServiceReference.ActionTypesMainAction.AutoSave);
                try
                {
                    // An existing file at the target is overwritten.
                    File.Copy(this.FileName, aPath, true);
                }
                finally
                {
                    // Completing the job closes the file, so it is loaded again from the job file
                    // into a new job to keep editing possible.
                    if (lShouldCloseFile)
                        LoadAudio(System.IO.File.ReadAllBytes(this.FileName));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller does not learn that the export failed.
                Logger.WriteCriticalError("Error exporting audio with exception: " + ex.Message);
            }
        }

        public override void ExportAudioEncrypted(string aPath)
        {
         
        }
#endregion
    }
}
