// Stands in for the M*Modal capture COM library (ANYMODALCAPTURECTRLLib): capture factory,
// processor, recorder, jobs, local-storage and live-upload actions, audio event source.
// A plain stand-in: the recorder keeps its state and positions in milliseconds on the clock,
// records what the stand-in microphone hears (the WAV file named by WINMM_STANDIN_INPUT, as for
// the winmm stand-in; 16-bit mono PCM, 11025 samples per second) and stores a job's audio as a
// WAV file under the job's local storage name.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ANYMODALCAPTURECTRLLib
{
    public interface IAction { }
    public interface ILocalStorageAction : IAction { }
    public interface ICaptureStream { }

    public delegate void _IActionEvents_stateChangedEventHandler(action sender);
    public delegate void _IEditStreamLiveUploadActionEvents_draftAvailableEventHandler(EditStreamLiveUploadAction sender, string draft);
    public delegate void _IEditStreamLiveUploadActionEvents_waitingForDraftEventHandler(EditStreamLiveUploadAction sender);
    public delegate void _IEditStreamLiveUploadActionEvents_jobReadyEventHandler(EditStreamLiveUploadAction sender, string jobId);
    public delegate void _ICaptureJobEvents_stateChangedEventHandler(CaptureJob sender);
    public delegate void _ICaptureJobEvents_retryCountExceededEventHandler(CaptureJob sender);
    public delegate void _ICaptureRecorderEvents_audioAvailableEventHandler(RecorderEventData data);
    public delegate void _IAudioEventSourceEvents_audioLevelEventHandler(AudioEventSource source, float level);
    public delegate void _IAudioEventSourceEvents_audioAlertEventHandler(AudioEventSource source, int alert);

    /// <summary>An action of a capture job; states 0 created .. 7 interrupted.</summary>
    public class action : IAction
    {
        protected int mState;
        protected string mFailureReason = "";
        public event _IActionEvents_stateChangedEventHandler stateChanged;
        public int getState() { return mState; }
        public string getFailureReason() { return mFailureReason; }
        protected void SetState(int aState)
        {
            mState = aState;
            stateChanged?.Invoke(this);
        }
    }

    /// <summary>Keeps the job's audio in the named file.</summary>
    public class LocalStorageAction : action, ILocalStorageAction
    {
        public LocalStorageAction(string aFileName) { FileName = aFileName; }
        public string FileName { get; }
    }

    /// <summary>Uploads the edit stream to a server; with no server reachable it fails with COMMUNICATION_ERROR.</summary>
    public class EditStreamLiveUploadAction : action
    {
        private readonly serverConnection mConnection;
        private string mErrorCode = "";
        private string mErrorDetail = "";
        private CaptureJob mJob;
        public event _IEditStreamLiveUploadActionEvents_draftAvailableEventHandler draftAvailable;
        public event _IEditStreamLiveUploadActionEvents_waitingForDraftEventHandler waitingForDraft;
        public event _IEditStreamLiveUploadActionEvents_jobReadyEventHandler jobReady;

        public EditStreamLiveUploadAction(serverConnection aConnection) { mConnection = aConnection; }
        public string getErrorCode() { return mErrorCode; }
        public string getErrorDetail() { return mErrorDetail; }
        public string getLiveActionEndpoint(object aReserved) { return mConnection == null ? "" : mConnection.Endpoint; }
        public void setJobDefinition(CaptureJob aJob) { mJob = aJob; }

        public void setupComplete()
        {
            SetState(2);
            if (mConnection == null || string.IsNullOrEmpty(mConnection.Endpoint))
            {
                mErrorCode = "COMMUNICATION_ERROR";
                mErrorDetail = "Endpoint does not exist or server not reacheable";
                mFailureReason = mErrorDetail;
                SetState(4);
                return;
            }
            waitingForDraft?.Invoke(this);
            if (mJob != null)
                jobReady?.Invoke(this, mJob.getJobId());
        }
    }

    /// <summary>A capture job: ids and state 1 created .. 8 interrupted.</summary>
    public class CaptureJob
    {
        private readonly string mJobId = Guid.NewGuid().ToString();
        private string mExternalId = "";
        private string mReportId = "";
        private string mAuthorId = "";
        private int mState = 1;
        internal readonly IAction[] Actions;
        public event _ICaptureJobEvents_stateChangedEventHandler stateChanged;
        public event _ICaptureJobEvents_retryCountExceededEventHandler retryCountExceeded;

        public CaptureJob(IAction[] aActions) { Actions = aActions ?? new IAction[0]; }
        public void setExternalId(string aId) { mExternalId = aId ?? ""; }
        public string getExternalId() { return mExternalId; }
        public void setReportId(string aId) { mReportId = aId ?? ""; }
        public void setAuthorId(string aId) { mAuthorId = aId ?? ""; }
        public string getJobId() { return mJobId; }
        public int getState() { return mState; }

        internal void SetState(int aState)
        {
            mState = aState;
            stateChanged?.Invoke(this);
        }

        internal string StorageFile
        {
            get
            {
                foreach (IAction wAction in Actions)
                    if (wAction is LocalStorageAction)
                        return ((LocalStorageAction)wAction).FileName;
                return null;
            }
        }
    }

    public class RecorderEventData
    {
        private readonly ICaptureStream mEditStream;
        private readonly ICaptureStream mWavStream;
        public RecorderEventData(ICaptureStream aEditStream, ICaptureStream aWavStream) { mEditStream = aEditStream; mWavStream = aWavStream; }
        public bool hasEditStream() { return mEditStream != null; }
        public ICaptureStream getEditStream() { return mEditStream; }
        public ICaptureStream getWavStream() { return mWavStream; }
    }

    internal class CaptureStream : ICaptureStream
    {
        public byte[] Data;
    }

    /// <summary>Device choice, thresholds and level events of the capture audio.</summary>
    public class AudioEventSource
    {
        private string mRecordingDevice = CaptureFactoryClass.RecordingDevices[0];
        private string mPlaybackDevice = CaptureFactoryClass.PlaybackDevices[0];
        private float mSilence = -60f, mInput = -20f, mSnr = 20f;
        private int mLevelPeriod;
        private int mAlertExpiration;
        public event _IAudioEventSourceEvents_audioLevelEventHandler audioLevel;
        public event _IAudioEventSourceEvents_audioAlertEventHandler audioAlert;

        public void requireAudioLevelEvents(int aPeriod) { mLevelPeriod = aPeriod; }
        public void setAlertExpiration(int aMilliseconds) { mAlertExpiration = aMilliseconds; }
        public void setPlaybackDevice(string aName) { if (!string.IsNullOrEmpty(aName)) mPlaybackDevice = aName; }
        public void setRecordingDevice(string aName) { if (!string.IsNullOrEmpty(aName)) mRecordingDevice = aName; }
        public string getPlaybackDeviceName() { return mPlaybackDevice; }
        public string getDeviceName() { return mRecordingDevice; }
        public void setAudioThresholds(float aSilence, float aInput, float aSnr) { mSilence = aSilence; mInput = aInput; mSnr = aSnr; }
        public float getSilenceLevel() { return mSilence; }
        public float getInputLevel() { return mInput; }
        public float getSnr() { return mSnr; }

        /// <summary>Raised when recording starts, at the silence level.</summary>
        internal void RaiseLevel() { if (mLevelPeriod > 0) audioLevel?.Invoke(this, mSilence); }
    }

    /// <summary>
    /// Recorder states: 1 inactive, 2 idle, 3 recording, 4 playing. Positions are milliseconds;
    /// the audio is kept as 16-bit mono samples. Recording hears the stand-in microphone and
    /// overwrites or inserts at the position. rePosition(rate) winds at rate times real time
    /// (negative rewinds) until rePosition(0).
    /// </summary>
    public class CaptureRecorder
    {
        internal const int SamplesPerSec = 11025;
        private readonly AudioEventSource mSource = new AudioEventSource();
        private readonly Stopwatch mClock = Stopwatch.StartNew();
        private readonly List<short> mSamples = new List<short>();
        private int mState = 2;
        private int mPosition;        // samples
        private long mRunStart;       // clock ms when the current run began
        private int mRunStartPos;
        private int mRunDone;         // samples recorded in the current run
        private float mRate;          // playback speed or winding rate
        private bool mInsert;
        internal CaptureProcessor Processor;
        public event _ICaptureRecorderEvents_audioAvailableEventHandler audioAvailable;

        public AudioEventSource getAudioEventSource() { return mSource; }
        public int getState() { Advance(); return mState; }
        public int getMaxPos() { Advance(); return ToMs(mSamples.Count); }
        public int getCurrentPos() { Advance(); return ToMs(mPosition); }

        public void setCurrentPos(int aPosition)
        {
            Advance();
            mPosition = Math.Max(0, Math.Min(mSamples.Count, (int)((long)aPosition * SamplesPerSec / 1000)));
            if (mState == 4) Start(4, mRate);
        }

        public void startPlayback2(float aSpeed)
        {
            Advance();
            if (mPosition >= mSamples.Count) return;
            Start(4, aSpeed <= 0 ? 1f : aSpeed);
        }

        /// <summary>aRecordType: 0 overwrite, 1 insert, 2 truncate.</summary>
        public void startRecording(int aRecordType)
        {
            stop();
            if (aRecordType == 2) mSamples.RemoveRange(mPosition, mSamples.Count - mPosition);
            mInsert = aRecordType == 1;
            Start(3, 1f);
            mSource.RaiseLevel();
        }

        public void rePosition(float aRate)
        {
            Advance();
            if (aRate == 0)
            {
                if (mState == 4) mState = 2;
                return;
            }
            Start(4, aRate);
        }

        public void stop()
        {
            bool wasRecording = getState() == 3;
            mState = 2;
            if (wasRecording)
            {
                Processor?.SaveCurrentJob();
                audioAvailable?.Invoke(new RecorderEventData(new CaptureStream(), new CaptureStream()));
            }
        }

        public void concludeRecording() { stop(); }

        internal void Load(short[] aSamples) { mState = 2; mSamples.Clear(); mSamples.AddRange(aSamples); mPosition = 0; }
        internal byte[] Wave { get { Advance(); return Wav.Image(mSamples); } }

        private static int ToMs(int aSamples) { return (int)((long)aSamples * 1000 / SamplesPerSec); }

        private void Start(int aState, float aRate)
        {
            mState = aState;
            mRate = aRate;
            mRunStart = mClock.ElapsedMilliseconds;
            mRunStartPos = mPosition;
            mRunDone = 0;
        }

        private void Advance()
        {
            if (mState != 3 && mState != 4) return;
            long wElapsed = mClock.ElapsedMilliseconds - mRunStart;
            if (mState == 3)
            {
                int wCount = (int)(wElapsed * SamplesPerSec / 1000) - mRunDone;
                if (wCount <= 0) return;
                short[] wHeard = Microphone.Hear(wCount);
                int wOverwritten = mInsert ? 0 : Math.Min(wCount, mSamples.Count - mPosition);
                for (int i = 0; i < wOverwritten; i++) mSamples[mPosition + i] = wHeard[i];
                mSamples.InsertRange(mPosition + wOverwritten, new ArraySegment<short>(wHeard, wOverwritten, wCount - wOverwritten));
                mPosition += wCount;
                mRunDone += wCount;
                return;
            }
            int wPos = mRunStartPos + (int)(wElapsed * mRate * SamplesPerSec / 1000);
            if (wPos >= mSamples.Count) { mPosition = mSamples.Count; mState = 2; }
            else if (wPos <= 0 && mRate < 0) { mPosition = 0; mState = 2; }
            else mPosition = wPos;
        }
    }

    /// <summary>
    /// The stand-in microphone, as the winmm stand-in's: the WAV file named by the environment
    /// variable WINMM_STANDIN_INPUT, looped; silence when it is unset.
    /// </summary>
    internal static class Microphone
    {
        private static string mPath;
        private static short[] mSound = new short[0];
        private static long mCursor;

        internal static short[] Hear(int aCount)
        {
            string wPath = Environment.GetEnvironmentVariable("WINMM_STANDIN_INPUT");
            if (wPath != mPath)
            {
                mPath = wPath;
                mCursor = 0;
                mSound = string.IsNullOrEmpty(wPath) ? new short[0] : Wav.Samples(File.ReadAllBytes(wPath));
            }
            var wHeard = new short[aCount];
            for (int i = 0; i < aCount && mSound.Length > 0; i++) wHeard[i] = mSound[mCursor++ % mSound.Length];
            return wHeard;
        }
    }

    public class CaptureProcessor
    {
        private readonly CaptureRecorder mRecorder = new CaptureRecorder();
        private CaptureJob mJob;
        public CaptureProcessor() { mRecorder.Processor = this; }
        public CaptureRecorder getRecorder() { return mRecorder; }

        public void setCurrentJob(CaptureJob aJob)
        {
            mJob = aJob;
            mRecorder.Load(new short[0]);
            aJob.SetState(2);
            SaveCurrentJob();
        }

        /// <summary>Loads the job's audio from a WAV-bearing edit stream file.</summary>
        public void loadJobFromFile3(CaptureJob aJob, string aFileName, bool aAppend, bool aKeepFile)
        {
            byte[] wWav = File.ReadAllBytes(aFileName);
            mJob = aJob;
            mRecorder.Load(Wav.Samples(wWav));
            aJob.SetState(2);
            SaveCurrentJob();
            if (!aKeepFile) File.Delete(aFileName);
        }

        /// <summary>Ends the current job: its audio is written and the job state becomes 4 (complete).</summary>
        public void completeCurrentJob()
        {
            if (mJob == null) return;
            mRecorder.stop();
            SaveCurrentJob();
            mJob.SetState(4);
            mJob = null;
        }

        internal void SaveCurrentJob()
        {
            string wFile = mJob?.StorageFile;
            if (wFile != null)
                File.WriteAllBytes(wFile, mRecorder.Wave);
        }
    }

    /// <summary>16-bit mono PCM WAV at CaptureRecorder.SamplesPerSec.</summary>
    internal static class Wav
    {
        public static byte[] Image(List<short> aSamples)
        {
            int wBytes = aSamples.Count * 2;
            int wRate = CaptureRecorder.SamplesPerSec;
            using (var wStream = new MemoryStream())
            using (var w = new BinaryWriter(wStream))
            {
                w.Write(new[] { (byte)'R', (byte)'I', (byte)'F', (byte)'F' }); w.Write(36 + wBytes);
                w.Write(new[] { (byte)'W', (byte)'A', (byte)'V', (byte)'E', (byte)'f', (byte)'m', (byte)'t', (byte)' ' });
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(wRate); w.Write(wRate * 2); w.Write((short)2); w.Write((short)16);
                w.Write(new[] { (byte)'d', (byte)'a', (byte)'t', (byte)'a' }); w.Write(wBytes);
                foreach (short wSample in aSamples) w.Write(wSample);
                w.Flush();
                return wStream.ToArray();
            }
        }

        /// <summary>The samples of an 8- or 16-bit PCM RIFF WAVE image, channels mixed, at SamplesPerSec; none for anything else.</summary>
        public static short[] Samples(byte[] aWav)
        {
            if (aWav == null || aWav.Length < 44 || aWav[0] != 'R' || aWav[8] != 'W') return new short[0];
            int wChannels = 1, wRate = 0, wBits = 16, wData = 0, wDataLen = 0, wOffset = 12;
            while (wOffset + 8 <= aWav.Length)
            {
                string wId = System.Text.Encoding.ASCII.GetString(aWav, wOffset, 4);
                int wLen = BitConverter.ToInt32(aWav, wOffset + 4);
                if (wId == "fmt ") { wChannels = BitConverter.ToInt16(aWav, wOffset + 10); wRate = BitConverter.ToInt32(aWav, wOffset + 12); wBits = BitConverter.ToInt16(aWav, wOffset + 22); }
                if (wId == "data") { wData = wOffset + 8; wDataLen = Math.Min(wLen, aWav.Length - wData); }
                wOffset += 8 + wLen + (wLen & 1);
            }
            if (wRate == 0 || wChannels <= 0 || (wBits != 8 && wBits != 16)) return new short[0];
            int wFrameBytes = wChannels * wBits / 8;
            long wFrames = wDataLen / wFrameBytes;
            var wSamples = new short[wFrames * CaptureRecorder.SamplesPerSec / wRate];
            for (int i = 0; i < wSamples.Length; i++)
            {
                int wFrame = wData + (int)((long)i * wRate / CaptureRecorder.SamplesPerSec) * wFrameBytes, wSum = 0;
                for (int c = 0; c < wChannels; c++)
                    wSum += wBits == 16 ? BitConverter.ToInt16(aWav, wFrame + 2 * c) : (aWav[wFrame + c] - 128) << 8;
                wSamples[i] = (short)(wSum / wChannels);
            }
            return wSamples;
        }
    }

    public interface ICaptureFactory
    {
        CaptureProcessor constructCaptureProcessor2(int aRecordingDevice, int aPlaybackDevice);
        object constructLocalStorageAction3(string aFileName, object aPassword, object aReserved);
        void setRecordingDevices(string[] aDevices);
        CaptureJob constructJob(IAction[] aActions);
        void convertEditStreamFile(string aEditStreamFile, string aWavFile, bool aOverwrite);
        void convertWavFileToEsFileEncrypted(string aWavFile, string aEsFile, bool aOverwrite, string aKey, string aReserved);
        object getAvailableRecordingDevices();
        object getAvailablePlaybackDevices();
    }

    public interface CaptureFactory : ICaptureFactory { }

    public class CaptureFactoryClass : CaptureFactory
    {
        internal static readonly string[] RecordingDevices = { "Stand-in Microphone" };
        internal static readonly string[] PlaybackDevices = { "Stand-in Speaker" };
        private string[] mRecordingDevices = RecordingDevices;

        public CaptureProcessor constructCaptureProcessor2(int aRecordingDevice, int aPlaybackDevice)
        {
            var wProcessor = new CaptureProcessor();
            if (mRecordingDevices.Length > 0 && !string.IsNullOrEmpty(mRecordingDevices[0]))
                wProcessor.getRecorder().getAudioEventSource().setRecordingDevice(mRecordingDevices[0]);
            return wProcessor;
        }

        /// <summary>
        /// The password and reserved arguments are ignored here; the action only records the file
        /// name.
        /// </summary>
        public object constructLocalStorageAction3(string aFileName, object aPassword, object aReserved)
        {
            if (aFileName == null) throw new ArgumentNullException("aFileName");
            return new LocalStorageAction(aFileName);
        }

        public void setRecordingDevices(string[] aDevices) { mRecordingDevices = aDevices ?? new string[0]; }
        public CaptureJob constructJob(IAction[] aActions) { return new CaptureJob(aActions); }
        /// <summary>
        /// This stub copies the file byte for byte, unlike the library, which converts its
        /// edit-stream format to WAV. The output is therefore a valid WAV only if the source
        /// already held WAV data, as loadJobFromFile3 here expects.
        /// </summary>
        public void convertEditStreamFile(string aEditStreamFile, string aWavFile, bool aOverwrite) { File.Copy(aEditStreamFile, aWavFile, aOverwrite); }
        /// <summary>
        /// The key and reserved arguments are ignored and the WAV is copied unencrypted, unlike the
        /// library, which writes an encrypted edit-stream file.
        /// </summary>
        public void convertWavFileToEsFileEncrypted(string aWavFile, string aEsFile, bool aOverwrite, string aKey, string aReserved) { File.Copy(aWavFile, aEsFile, aOverwrite); }
        public object getAvailableRecordingDevices() { return (object[])RecordingDevices.Clone(); }
        public object getAvailablePlaybackDevices() { return (object[])PlaybackDevices.Clone(); }
    }
}
