// Stands in for the M*Modal report editor ActiveX control (AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl)
// and its audio player (AnyModalEditCtrl2Lib.IAudioPlayer). A plain Windows Forms control: it
// holds the dictation audio loaded from memory (a RIFF WAVE image), plays it in real time at the
// playback speed (backwards while RewindPlayback is set) and saves it back as a WAV file.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace AnyModalEditCtrl2Lib
{
    public interface IAudioPlayer
    {
        void LoadEmptyAudio();
        bool CanPlayback();
        bool IsPlaying();
        void PlaybackStart();
        void PlaybackStop();
        int GetPlaybackPos();
        void SetPlaybackPos(int aPosition);
        int GetPlaybackLengthDownloaded();
    }

    internal class AudioPlayer : IAudioPlayer
    {
        private readonly Stopwatch mClock = Stopwatch.StartNew();
        internal byte[] Audio;
        internal int Length;            // ms
        internal bool Complete;
        internal float Speed = 1f;
        internal bool Reverse;
        private int mPosition;
        private bool mPlaying;
        private long mRunStart;
        private int mRunStartPos;

        public void LoadEmptyAudio() { Load(null); Complete = true; }

        internal void Load(byte[] aWav)
        {
            PlaybackStop();
            Audio = aWav;
            Length = LengthMs(aWav);
            mPosition = 0;
            Complete = false;
        }

        public bool CanPlayback() { return Complete; }
        public bool IsPlaying() { Advance(); return mPlaying; }

        public void PlaybackStart()
        {
            if (!Complete) throw new InvalidOperationException("Audio streaming is not complete.");
            Advance();
            mPlaying = true;
            Restart();
        }

        public void PlaybackStop() { Advance(); mPlaying = false; }
        public int GetPlaybackPos() { Advance(); return mPosition; }
        public void SetPlaybackPos(int aPosition) { Advance(); mPosition = Math.Max(0, Math.Min(Length, aPosition)); Restart(); }
        public int GetPlaybackLengthDownloaded() { return Length; }

        internal void Restart() { mRunStart = mClock.ElapsedMilliseconds; mRunStartPos = mPosition; }

        /// <summary>
        /// No sound is output. The position is worked out from the elapsed clock time multiplied by
        /// Speed, so 2000 ms at speed 1.5 moves it 3000 ms. The real editor plays the audio through
        /// its playback device.
        /// </summary>
        private void Advance()
        {
            if (!mPlaying) return;
            int wMoved = (int)((mClock.ElapsedMilliseconds - mRunStart) * Speed);
            int wPos = mRunStartPos + (Reverse ? -wMoved : wMoved);
            if (wPos >= Length) { mPosition = Length; mPlaying = false; }
            else if (wPos <= 0 && Reverse) { mPosition = 0; mPlaying = false; }
            else mPosition = wPos;
        }

        internal static int LengthMs(byte[] aWav)
        {
            if (aWav == null || aWav.Length < 44 || aWav[0] != 'R' || aWav[8] != 'W') return 0;
            int wByteRate = 0, wData = 0, wOffset = 12;
            while (wOffset + 8 <= aWav.Length)
            {
                string wId = System.Text.Encoding.ASCII.GetString(aWav, wOffset, 4);
                int wLen = BitConverter.ToInt32(aWav, wOffset + 4);
                if (wId == "fmt ") wByteRate = BitConverter.ToInt32(aWav, wOffset + 16);
                if (wId == "data") wData = Math.Min(wLen, aWav.Length - wOffset - 8);
                wOffset += 8 + wLen + (wLen & 1);
            }
            return wByteRate == 0 ? 0 : (int)((long)wData * 1000 / wByteRate);
        }
    }
}

namespace AxAnyModalEditCtrl2Lib
{
    using AnyModalEditCtrl2Lib;

    public class AxCdsEditorCtrl : Control
    {
        private readonly AudioPlayer mPlayer = new AudioPlayer();

        public AxCdsEditorCtrl() { Name = "axCdsEditorCtrl"; }

        /// <summary>The editor's window object the speech control attaches to.</summary>
        public object GetOcx() { return this; }

        public IAudioPlayer GetAudioPlayer() { return mPlayer; }
        public object GetAvailablePlaybackDevices() { return new object[] { "Stand-in Speaker" }; }
        /// <summary>The stand-in has its one speaker, whichever is chosen.</summary>
        public void SetPlaybackDevice(string aDevice) { }

        public void LoadAudioFromMemory(ref object aAudio) { mPlayer.Load((byte[])aAudio); }
        public void AudioStreamingComplete() { mPlayer.Complete = true; }
        public bool CanPlayback() { return mPlayer.CanPlayback(); }
        public bool IsPlaying() { return mPlayer.IsPlaying(); }
        public void PlaybackStart() { mPlayer.PlaybackStart(); }
        public void PlaybackStop() { mPlayer.PlaybackStop(); }
        public int GetPlaybackPos() { return mPlayer.GetPlaybackPos(); }
        public void SetPlaybackPos(int aPosition) { mPlayer.SetPlaybackPos(aPosition); }
        public int GetPlaybackLengthDownloaded() { return mPlayer.GetPlaybackLengthDownloaded(); }

        /// <summary>Puts the caret at the highlighted (currently played) text; the stand-in has no text.</summary>
        public void AttachCaretToHighlight() { }

        public float PlaybackSpeed
        {
            get { return mPlayer.Speed; }
            set { mPlayer.GetPlaybackPos(); mPlayer.Speed = value; mPlayer.Restart(); }
        }

        /// <summary>
        /// The volume is only stored and changes nothing, since the stub plays no sound.
        /// </summary>
        public float PlaybackVolume { get; set; } = 1f;

        public bool RewindPlayback
        {
            get { return mPlayer.Reverse; }
            set { mPlayer.GetPlaybackPos(); mPlayer.Reverse = value; mPlayer.Restart(); }
        }

        /// <summary>Writes the loaded audio; only "WAV" is offered.</summary>
        public void SaveAudio(string aPath, string aFormat)
        {
            if (!string.Equals(aFormat, "WAV", StringComparison.OrdinalIgnoreCase)) throw new ArgumentException("Unsupported audio format " + aFormat);
            File.WriteAllBytes(aPath, mPlayer.Audio ?? new byte[0]);
        }
    }
}
