/*
 * Wraps an ActiveX editor control for playback-only dictation audio, guarding each call with a
 * check that the control is set; most getters also require that it has a parent. Without a usable
 * control, getters fall back to neutral values such as speed 1 and length 0. LoadAudio starts a
 * background thread that takes bytes passed in, or fetches them by dictation key, and pushes them
 * into the control inside mLoadAudioCriticalSec. Each new load replaces mLoadAudioThread, so an
 * older thread finds it is stale once it gets the lock and quits. Rewind switches the control into
 * reverse and reuses FastForward, and FastForwardStop puts back the saved speed and full volume.
 * Recording, export and closing members do nothing here, and the constructor declares neither
 * recording nor overwrite capability.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Configuration;
using CommonLib.Helpers;
using Localization;
using WCFClient;
using ConfigCommon = CommonLib.Configuration.Config;

namespace AudioLib.Dictation.MModal
{
    public class MModalAudioControl : BaseAudioControl
    {
        /// <summary>
        /// Editor control that every member drives; Dispose sets it to null, which is why members
        /// check it first. The AudioControlProxy setter casts the value it is given, so assigning
        /// an object of another type throws InvalidCastException.
        /// </summary>
        internal AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl axCdsEditorCtrl2;
        bool isrecording = false;
        /// <summary>
        /// Thread that currently owns the load. LoadAudioThread compares itself with this field
        /// inside the lock and returns if a later LoadAudio call has replaced it.
        /// </summary>
        internal Thread mLoadAudioThread;
        /// <summary>
        /// Set when the archive-unavailable marker arrives. While it is set, the later generic
        /// no-audio message is not shown.
        /// </summary>
        private bool mAudioIsNotAvailableInTheArchive;

        public override object AudioControlProxy
        {
            get { return axCdsEditorCtrl2; }
            set { axCdsEditorCtrl2 = (AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl)value; }
        }

        public override float PlaybackSpeed
        {
            get 
            {
                // Without a control, speed reads as 1 and the setter drops the value.
                if (this.axCdsEditorCtrl2 != null)
                    return this.axCdsEditorCtrl2.PlaybackSpeed; 
                else
                    return 1f;
            }
            set
            {
                if (this.axCdsEditorCtrl2 != null)
                    this.axCdsEditorCtrl2.PlaybackSpeed = value;                 
            }
        }

        public override string PlaybackDevice
        {
            set
            {
                // The base setter runs first. If the control call then throws, for example because
                // the control is null, the base change stays and the error only goes to debug
                // output.
                try
                {
                    base.PlaybackDevice = value;
                    axCdsEditorCtrl2.SetPlaybackDevice(value);
                }
                catch
                {
                    System.Diagnostics.Debug.WriteLine("Failed to set playback device");
                }
            }
        }

        public override bool BypassAudioSave
        {
            get
            {
                return false;
            }
        }

        public override bool IsPlaying
        { 
            get 
            {
                bool lIsPlaying = false;

                // A control that has no parent is treated as idle instead of being queried.
                if (axCdsEditorCtrl2 != null && axCdsEditorCtrl2.Parent != null)
                {
                    try
                    {
                        lIsPlaying = axCdsEditorCtrl2.IsPlaying();
                    }
                    catch (Exception ex)
                    {
                        // A generic C++ Exception from the control gets one retry after 100 ms; if
                        // the retry throws too, that exception propagates to the caller.
                        if (ex.Message == "C++ Exception")
                        {
                            Thread.Sleep(100);
                            lIsPlaying = axCdsEditorCtrl2.IsPlaying();
                        }
                        else
                        {
                            // Any other error is rethrown as its inner exception when there is
                            // one, otherwise as itself, and ExceptionDispatchInfo keeps the
                            // original stack trace.
                            ExceptionDispatchInfo.Capture((ex.InnerException ?? ex)).Throw();
                            throw;
                        }                        
                    }
                }
                return lIsPlaying;
            } 
        }

        public override bool IsRecording
        { 
            get 
            {
                if (axCdsEditorCtrl2 != null && axCdsEditorCtrl2.Parent != null)
                    return isrecording; 
                else
                    return false;
            } 
        }

        public override int AudioLenght
        {
            get 
            {
                // Returns the length of audio downloaded so far, in the units Play treats as
                // milliseconds.
                if (axCdsEditorCtrl2 != null && axCdsEditorCtrl2.Parent != null)
                    return axCdsEditorCtrl2.GetPlaybackLengthDownloaded();
                else
                    return 0;
            }            
        }

        public override int Position
        {
            get
            {
                if (axCdsEditorCtrl2 != null && axCdsEditorCtrl2.Parent != null)
                {
                    return axCdsEditorCtrl2.GetPlaybackPos();
                }
                else
                    return 0;
               
            }
            set
            {
                // Setting the position goes through SeekToPosition, so it also stops any playback.
                if (axCdsEditorCtrl2 != null)
                {
                    this.SeekToPosition(value);
                }
            }
        }

        public override void SeekToPosition(int aPosition)
        {
            if (axCdsEditorCtrl2 != null)
            {
                // The recording state is read before Stop, so Boop gets the state from before the
                // seek.
                var lIsRecording = IsRecording;
                // Playback is stopped before the position moves, and nothing in this method starts
                // it again.
                if (IsPlaying || IsRecording)
                {
                    Stop();
                }
                axCdsEditorCtrl2.SetPlaybackPos(aPosition);
                Boop(lIsRecording);
            }
        }

        public override void Rewind()
        {
            if (axCdsEditorCtrl2 != null)
            {
                // Reverse mode together with FastForward's speed change makes rewind play fast and
                // backwards. With the playback setting off, the volume is muted here and muted
                // again by FastForward.
                axCdsEditorCtrl2.RewindPlayback = true;
                if (!((AConfigSettingBool)ConfigCommon.GetDictationControlEnableRwdFfdPlayBack(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue)
                    axCdsEditorCtrl2.PlaybackVolume = 0;
                FastForward();
            }
        }

        public override void RewindStop()
        {
            if (axCdsEditorCtrl2 != null)
            {
                // Reverse is cleared and the volume restored first; FastForwardStop then puts back
                // the speed and may stop playback.
                axCdsEditorCtrl2.RewindPlayback = false;
                axCdsEditorCtrl2.PlaybackVolume = 1;
                FastForwardStop();

                // Playback restarts only when it was running before the rewind and the
                // auto-playback setting is on.
                if (wasPlayingPriorToRewind)
                {
                    if (((AConfigSettingBool)ConfigCommon.GetDictationControlEnableRwdAutoPlayBack(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue)
                        axCdsEditorCtrl2.PlaybackStart();
                }
            }
        }

        public override void FastForward()
        {
            if (axCdsEditorCtrl2 != null)
            {
                // The current speed is saved so that FastForwardStop can put it back.
                mPreviousPlaybackSpeed = axCdsEditorCtrl2.PlaybackSpeed;
                axCdsEditorCtrl2.PlaybackSpeed = (float)((AConfigSettingDecimal)ConfigCommon.GetRwdFwdSpeed(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue;
                // Playback is started only when audio exists and the inherited mWasPlaying flag is
                // false.
                if (!mWasPlaying && AudioLenght > 0)
                {
                    axCdsEditorCtrl2.PlaybackStart();
                }

                if (!((AConfigSettingBool)ConfigCommon.GetDictationControlEnableRwdFfdPlayBack(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue)
                    axCdsEditorCtrl2.PlaybackVolume = 0;
            }
        }

        public override void FastForwardStop()
        {
            if (axCdsEditorCtrl2 != null)
            {
                if (axCdsEditorCtrl2.IsPlaying())
                {
                    // Playback is stopped unless ResumePlayingOnSeeks is on and it was already
                    // playing before; in that case it keeps playing at the restored speed.
                    if (!ResumePlayingOnSeeks || !mWasPlaying)
                    {
                        try
                        {
                            axCdsEditorCtrl2.PlaybackStop();
                            axCdsEditorCtrl2.PlaybackVolume = 1;
                        }
                        catch
                        {
                            // Seems the audioControl doesnt like stopped 
                        }
                    }
                }
                // Speed and volume are restored even when stopping was skipped or failed.
                axCdsEditorCtrl2.PlaybackSpeed = mPreviousPlaybackSpeed;
                axCdsEditorCtrl2.PlaybackVolume = 1;
            }
        }

        public override void Play()
        {
            // Play needs a control that reports it can play back and at least some downloaded
            // audio; otherwise the call does nothing.
            if (axCdsEditorCtrl2 != null && axCdsEditorCtrl2.CanPlayback() && AudioLenght > 0)
            {
                // A running playback is stopped first, so the rewind target is computed from a
                // still position.
                if (axCdsEditorCtrl2.IsPlaying())
                {
                    Stop();
                }

                int rewindSeconds =
                    ((AConfigSettingInt)
                     ConfigCommon.GetDictationControlAutoRewindOnPlayBackSeconds(DataStoreBase.UserConfig,
                                                                                 DataStoreBase.UserKey)).CurrentValue;
                if (rewindSeconds > 0)
                {
                    // Example: with 3 seconds configured and a position of 5000, playback resumes
                    // at 2000. A position of 1500 gives -1500, which is clamped to 0.
                    var rewindTo = Position - 1000 * rewindSeconds;
                    rewindTo = rewindTo < 0 ? 0 : rewindTo;
                    SeekToPosition(rewindTo);
                }

                axCdsEditorCtrl2.PlaybackVolume = 1;
                // The editor takes focus, and with the reattach setting on, the caret goes back to
                // the highlight before playback starts.
                axCdsEditorCtrl2.Focus();
                if ((bool)CommonLib.Configuration.Config.GetReattachCaretOnPlay(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue)
                    axCdsEditorCtrl2.AttachCaretToHighlight();
                
                axCdsEditorCtrl2.PlaybackStart();
            }
        }

        public override void Stop()
        {
            if (axCdsEditorCtrl2 != null)
            {
                // Stop acts only when IsPlaying reports true, and that getter may itself retry
                // once.
                if (IsPlaying)
                {
                    try
                    {
                        axCdsEditorCtrl2.PlaybackStop();
                    }
                    catch (Exception ex)
                    {
                        // Unlike IsPlaying, the stop is retried at once without a pause.
                        if (ex.Message == "C++ Exception")
                        {
                            axCdsEditorCtrl2.PlaybackStop();
                        }
                        else
                        {
                            ExceptionDispatchInfo.Capture((ex.InnerException ?? ex)).Throw();
                        }                        
                    }
                }
            }
        }

        public override void Record()
        {
           
        }

        public override void RecordCommandsOnly()
        {
        }

        public override string[] GetAvailablePlaybackDevices()
        {
            // Starts empty, so HasPlayBackDevices ends false when nothing is found.
            string[] availableDevices = new string[] { };

            if (axCdsEditorCtrl2 != null)
            {
                // The control returns an object array of device names. Cast throws if any element
                // is not a string.
                availableDevices = (((object[])axCdsEditorCtrl2.GetAvailablePlaybackDevices()).Cast<string>()).ToArray();
            }
            else
            {
                // With no control, the list comes from the static MCI helper instead.
                availableDevices = MCI.MciCaptureCtrlProxySS.GetAvailablePlaybackDevicesStatic();
            }
            HasPlayBackDevices = availableDevices.Length > 0;
            return availableDevices;
        }

        public override string[] GetAvailableRecordingDevices()
        {
            // Recording devices come from a new capture factory, not from the editor control.
            // HasRecordingDevices reflects what was found, but the list is returned only while
            // HasRecordingCapability is true, which the constructor sets to false.
            ANYMODALCAPTURECTRLLib.ICaptureFactory factory = new ANYMODALCAPTURECTRLLib.CaptureFactoryClass();
            var availableDevices = ((object[])factory.getAvailableRecordingDevices()).Cast<string>().ToArray();
            HasRecordingDevices = availableDevices.Length > 0;
            return HasRecordingCapability ? availableDevices : new string[] {};
        }
        
        public MModalAudioControl( IWin32Window aOwner )
            : base( aOwner )
        {
            // Playback only: both capabilities are cleared before the initial recording mode is
            // set.
            HasRecordingCapability = false;
            HasOverwriteCapability = false;
            SetInitialRecordingMode();
        }

        #region 'Loading'

        public override void SetDictationKey(int aDictationKey)
        {
            // Null audio means the load thread fetches the bytes by key.
            SetDictationKey(aDictationKey, null);
        }

        public override void SetDictationKey(int aDictationKey, byte[] aAudio)
        {
            // The loaded flag is cleared first. With AutoLoadDictation off, the caller has to call
            // LoadAudio to load the new key.
            mIsAudioLoaded = false;
            mDictationKey = aDictationKey;
            mAudio = aAudio;
            if (AutoLoadDictation)
                LoadAudio();
        }

        public override void LoadAudioFile(string aRecoveryFile)
        {
        }

        public override void LoadAudio(byte[] aWavBytes)
        {
            mAudio = aWavBytes;
            LoadAudio();
        }

        internal override void LoadAudio()
        {
            // Each call starts a new thread and does not stop the previous one; the earlier thread
            // gives up when it reaches the lock. Device resolution runs on the calling thread
            // right after Start, while the load is still running.
            mIsAudioLoading = true;
            mLoadAudioThread = new Thread(LoadAudioThread);
            mLoadAudioThread.Start();
            ResolveInputOutputDevices();
        }

        internal virtual void LoadAudioThread()
        {
            // An Abort from Dispose lands in the ThreadAbortException handler and ends the thread
            // quietly; other exceptions are not caught here.
            try
            {
                Console.WriteLine("In thread now.");
                // Key 0 means there is nothing to load. Bytes passed in take precedence over the
                // key, and a negative key with no bytes leaves lWavData null, which leads to the
                // no-audio message.
                if (mDictationKey != 0)
                {
                    object lWavData = null;

                    if (mAudio != null)
                        lWavData = mAudio;
                    else if (mDictationKey > 0)
                        lWavData = DataStore.GetDictation(mDictationKey);

                    // The fetch happens outside the lock, so a slow download does not block other
                    // loads; the staleness check happens inside it.
                    lock (mLoadAudioCriticalSec)
                    {
                        if (mLoadAudioThread != Thread.CurrentThread)
                            return;

                        // A one-byte payload holding 1 is the archive-unavailable marker. It is
                        // turned into null, so the code below skips loading.
                        if (lWavData != null && ((byte[])lWavData).Length == 1 && ((byte[])lWavData)[0] == 1)
                        {
                            RadMessageBoxHelper.BeginShowMessageBox(Lang.TheAudioFileIsNotCurrentlyAvailableInTheArchive + Environment.NewLine + Environment.NewLine + Lang.PleaseContactYourRISAdministrator, null);
                            lWavData = null;
                            mAudioIsNotAvailableInTheArchive = true;
                        }

                        // The speed before loading is put back after the attempts, whatever
                        // loading did to it.
                        var currentSpeed = axCdsEditorCtrl2.PlaybackSpeed;
                        if (lWavData != null)
                        {
                            var loadAttempts = 0;
                            var waits = 0;
                            bool isLoaded = false;
                            // Up to 10 load attempts; each failure counts one. The waits for
                            // CanPlayback add up to 10 seconds at most, so audio the control
                            // never reports as playable fails its attempts instead of blocking
                            // this thread, and the lock, indefinitely.
                            while (loadAttempts < 10 && !isLoaded)
                            {
                                try
                                {
                                    axCdsEditorCtrl2.LoadAudioFromMemory(ref lWavData);
                                    axCdsEditorCtrl2.AudioStreamingComplete();                                    
                                    while (!axCdsEditorCtrl2.CanPlayback())
                                    {
                                        // Example: 100 waits of 100 ms make the 10 seconds. The
                                        // counter is not reset between attempts, so once it passes
                                        // 100, every later attempt throws after its first
                                        // CanPlayback check.
                                        if (++waits > 100)
                                            throw new TimeoutException();
                                        Thread.Sleep(100);
                                    }
                                    isLoaded = true;
                                }
                                catch
                                {
                                    loadAttempts++;
                                }
                            }

                            // If all 10 attempts fail, mIsAudioLoading stays true and
                            // IsAudioLoaded is not set.
                            if (isLoaded)
                            {
                                mIsAudioLoading = false;
                                IsAudioLoaded = true;
                            }

                            axCdsEditorCtrl2.PlaybackSpeed = currentSpeed;
                        }
                        else
                        {
                            // With no audio, loading ends without touching the control.
                            mIsAudioLoading = false;
                            if (!mAudioIsNotAvailableInTheArchive)
                                RadMessageBoxHelper.BeginShowMessageBox(Lang.ThereIsNoAudioFileAvailableForThisStudy, null);
                        }
                    }
                }
                else
                    mIsAudioLoading = false;
            }
            catch (ThreadAbortException ex)
            {
            }
        }

        #region 'Exporting'

        public override void ExportAudio(string aPath)
        {
           
        }

        public override void ExportAudioEncrypted(string aPath)
        {
        }
#endregion

        #endregion

        internal override void ResolveInputOutputDevices()
        {
            string lDevice = "";
            // A configured playback device on the interactive device wins. Otherwise the first
            // available device is used, or an empty name when there is none.
            if (string.IsNullOrEmpty(AudioLib.Dictation.Devices.InteractiveDevice.Instance.PlaybackDevice))
            {
                object[] lDevices;

                // This call also updates HasPlayBackDevices.
                lDevices = GetAvailablePlaybackDevices();

                if (lDevices.Length > 0)
                {
                    lDevice = lDevices[0].ToString();
                }
            }
            else
            {
                lDevice = AudioLib.Dictation.Devices.InteractiveDevice.Instance.PlaybackDevice;
            }

            if (axCdsEditorCtrl2 != null)
            {
                axCdsEditorCtrl2.SetPlaybackDevice(lDevice);
            }
        }

        public override void Close(WCFClient.ServiceReference.ActionTypesMainAction aActionTypesMainAction)
        {
           
        }

        public override void ConcludeRecording()
        {
        }

        public override void Dispose()
        {
            base.Dispose();

            // The abort is issued while holding the load lock, so it cannot land while the load
            // thread is inside its critical section pushing data into the control.
            if (mLoadAudioThread != null && mLoadAudioThread.IsAlive)
                lock (mLoadAudioCriticalSec)
                {
                    mLoadAudioThread.Abort();
                }

            // Cleared last, after the thread is dealt with, so later calls become no-ops through
            // their null checks.
            this.axCdsEditorCtrl2 = null;
        }
    }
}
