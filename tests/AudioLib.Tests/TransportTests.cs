/*
 * Exercises the MCI dictation control through pedal events and direct calls: recording from the
 * tone microphone, winding, insert versus overwrite, WAV export and playback, playback speed, and
 * the level meter. The static Send methods of BaseAudioInputDevice reach whichever control the
 * pedal instance was activated on. Recording and playback advance only while the message loop is
 * pumped, so timing assertions use wide ranges. The mciSendString import queries the level device
 * directly, so a test can see whether it is still open.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AudioLib.Dictation;
using AudioLib.Dictation.MCI;
using Xunit;

namespace AudioLib.Tests
{
    /// <summary>
    /// The pedal/keyboard events of BaseAudioInputDevice driving the MCI audio control on the
    /// winmm stand-in.
    /// </summary>
    [Collection("RisServer")]
    public class TransportTests
    {
        [Fact]
        public void PedalEventsRecordPlayRewindAndForward()
        {
            TestAudio.UseToneAsMicrophone();
            var wControl = new MciAudioControlSS("ACC-1", null);
            var wPedal = new BaseAudioInputDevice();
            try
            {
                // Key 0 needs no pumping here: IsAudioLoaded is already true right after the call.
                wControl.SetDictationKey(0);
                Assert.True(wControl.IsAudioLoaded);
                wPedal.Activate(wControl);

                BaseAudioInputDevice.SendToggleRecordStop();
                Assert.True(wControl.IsRecording);
                TestAudio.Pump(600);
                BaseAudioInputDevice.SendStopPressed();
                Assert.False(wControl.IsRecording);
                // About 600 ms of recording must give 550 to 1500 ms of audio, with the position
                // left at its end.
                Assert.InRange(wControl.AudioLenght, 550, 1500);
                Assert.Equal(wControl.AudioLenght, wControl.Position);

                // a double rewind press jumps to the start
                BaseAudioInputDevice.SendRwdPressed();
                BaseAudioInputDevice.SendRwdPressed();
                BaseAudioInputDevice.SendRwdReleased();
                Assert.Equal(0, wControl.Position);

                BaseAudioInputDevice.SendTogglePlayStop();
                Assert.True(wControl.IsPlaying);
                TestAudio.Pump(200);
                BaseAudioInputDevice.SendTogglePlayStop();
                Assert.False(wControl.IsPlaying);
                int wPlayedTo = wControl.Position;
                // Two play toggles around a 200 ms pump must leave the position between 100 and
                // 500 ms.
                Assert.InRange(wPlayedTo, 100, 500);

                // holding fast-forward winds on while the timer runs
                TestAudio.Pump(300);
                BaseAudioInputDevice.SendFwdPressed();
                TestAudio.Pump(250);
                BaseAudioInputDevice.SendFwdReleased();
                Assert.True(wControl.Position > wPlayedTo);

                // holding rewind winds back
                int wForwardTo = wControl.Position;
                TestAudio.Pump(300);
                BaseAudioInputDevice.SendRwdPressed();
                TestAudio.Pump(150);
                BaseAudioInputDevice.SendRwdReleased();
                Assert.True(wControl.Position < wForwardTo);

                // a double forward press jumps to the end
                TestAudio.Pump(300);
                BaseAudioInputDevice.SendFwdPressed();
                BaseAudioInputDevice.SendFwdPressed();
                BaseAudioInputDevice.SendFwdReleased();
                Assert.Equal(wControl.AudioLenght, wControl.Position);
            }
            finally
            {
                // The pedal is detached first, so no pedal event reaches the control while it is
                // closed with AutoSave and disposed.
                wPedal.AudioControl = null;
                wControl.Close(WCFClient.ServiceReference.ActionTypesMainAction.AutoSave);
                wControl.Dispose();
            }
        }

        [Fact]
        public void RecordingIsSavedAsWavAndPlaysBack()
        {
            TestAudio.UseToneAsMicrophone();
            string wExport = Path.Combine(Path.GetTempPath(), "audiolib-tests-recording.wav");
            string wSpeaker = Path.Combine(Path.GetTempPath(), "audiolib-tests-speaker-" + Guid.NewGuid() + ".wav");
            var wRecorder = new MciAudioControlSS("ACC-2", null);
            var wPlayer = new MciAudioControlSS("ACC-2", null);
            try
            {
                wRecorder.SetDictationKey(0);
                wRecorder.Record();
                TestAudio.Pump(400);
                wRecorder.Stop();
                wRecorder.ExportAudio(wExport);

                byte[] wWav = File.ReadAllBytes(wExport);
                // The sample-rate field of a PCM WAV header sits at byte offset 24 and must hold
                // 11025.
                Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wWav, 0, 4));
                Assert.Equal(11025, BitConverter.ToInt32(wWav, 24));
                short[] wRecorded = TestAudio.Samples(wWav);
                // About 400 ms of recording must give 3858 to 13230 samples (350 to 1200 ms). A
                // sample above 10000 shows that the 12000-peak tone was captured, not silence.
                Assert.InRange(wRecorded.Length, 11025 * 350 / 1000, 11025 * 1200 / 1000);
                Assert.Contains(wRecorded, s => Math.Abs((int)s) > 10000);

                // Playback is written to this unique file so the played samples can be compared
                // one for one with the recorded ones. The variable is cleared in finally so later
                // playback does not write here.
                Environment.SetEnvironmentVariable("WINMM_STANDIN_OUTPUT", wSpeaker);
                wPlayer.LoadAudio(wWav);
                Assert.True(wPlayer.IsAudioLoaded);
                Assert.Equal(wRecorder.AudioLenght, wPlayer.AudioLenght);
                wPlayer.Play();
                TestAudio.PumpUntil(() => !wPlayer.IsPlaying, 5000);
                Assert.Equal(wPlayer.AudioLenght, wPlayer.Position);

                short[] wPlayed = TestAudio.Samples(File.ReadAllBytes(wSpeaker));
                Assert.Equal(wRecorded, wPlayed);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WINMM_STANDIN_OUTPUT", null);
                File.Delete(wSpeaker);
                wRecorder.Dispose();
                wPlayer.Dispose();
            }
        }

        [Fact]
        public void PlaybackSpeedReachesTheDictationItIsSetOn()
        {
            // Two seconds of zero samples (22050) give both controls a 2000 ms dictation.
            var wSamples = new short[11025 * 2];
            var wFirst = new MciAudioControlSS("ACC-4", null);
            var wSecond = new MciAudioControlSS("ACC-5", null);
            try
            {
                wFirst.SetDictationKey(-5, TestAudio.Wav(wSamples, 11025));
                wSecond.SetDictationKey(-5, TestAudio.Wav(wSamples, 11025));
                TestAudio.PumpUntil(() => wFirst.IsAudioLoaded && wSecond.IsAudioLoaded, 5000);

                wSecond.PlaybackSpeed = 2.0f;
                var wClock = System.Diagnostics.Stopwatch.StartNew();
                wFirst.Play();
                wSecond.Play();
                TestAudio.Pump(500);
                long wElapsed = wClock.ElapsedMilliseconds;
                // Elapsed is read after the pump, so it slightly exceeds the playing time. For
                // example, with 520 ms elapsed, the control at 2.0 must reach 780 ms (capped by
                // the 2000 ms length), and the first must lie between 260 and 650 ms. This shows
                // the speed did not spill over to the first control.
                Assert.InRange(wSecond.Position, wElapsed * 3 / 2, 2000);
                Assert.InRange(wFirst.Position, wElapsed / 2, wElapsed * 5 / 4);
            }
            finally
            {
                wSecond.PlaybackSpeed = 1.0f;
                wFirst.Dispose();
                wSecond.Dispose();
            }
        }

        /// <summary>
        /// Sends an MCI command string; the result is 0 on success and an MCI error code otherwise.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA", CharSet = CharSet.Ansi)]
        static extern uint mciSendString(string aCommand, StringBuilder aReturn, int aReturnLength, IntPtr aCallback);

        [Fact]
        public void ASilentMicrophoneShowsTheLowestLevel()
        {
            // With no input file named, the microphone records silence.
            Environment.SetEnvironmentVariable("WINMM_STANDIN_INPUT", null);
            var wControl = new MciAudioControlSS("ACC-10", null);
            var wLevels = new System.Collections.Generic.List<int>();
            // AudioLevelEvent is static, so the handler is removed in finally to keep later tests'
            // levels out of this list.
            BaseAudioControl.AudioLevelEventHandler wHandler = aLevel => wLevels.Add(aLevel);
            BaseAudioControl.AudioLevelEvent += wHandler;
            try
            {
                wControl.SetDictationKey(0);
                wControl.Record();
                TestAudio.Pump(300);
                wControl.Stop();
                // NotEmpty ensures that level events fired at all, so the All check cannot pass on
                // an empty list.
                Assert.NotEmpty(wLevels);
                Assert.All(wLevels, aLevel => Assert.Equal(0, aLevel));
            }
            finally
            {
                BaseAudioControl.AudioLevelEvent -= wHandler;
                wControl.Dispose();
            }
        }

        [Fact]
        public void ClosingTheLastDictationClosesTheLevelDevice()
        {
            TestAudio.UseToneAsMicrophone();
            var wControl = new MciAudioControlSS("ACC-11", null);
            try
            {
                wControl.SetDictationKey(0);
                wControl.Record();
                TestAudio.Pump(200);
                wControl.Stop();
                // While the control is still open, the device named audiolevel answers the status
                // query with 0.
                Assert.Equal(0u, mciSendString("status audiolevel level", new StringBuilder(128), 128, IntPtr.Zero));
            }
            finally
            {
                wControl.Dispose();
            }
            // 263: no device of that name is open any more
            Assert.Equal(263u, mciSendString("status audiolevel level", new StringBuilder(128), 128, IntPtr.Zero));
        }

        [Fact]
        public void InsertOverwriteToggleDecidesWhetherRecordingLengthensTheDictation()
        {
            TestAudio.UseToneAsMicrophone();
            var wControl = new MciAudioControlSS("ACC-3", null);
            var wPedal = new BaseAudioInputDevice();
            try
            {
                wControl.SetDictationKey(0);
                wPedal.Activate(wControl);
                Assert.Equal(RecordingMode.Insert, wControl.RecordingMode);
                BaseAudioInputDevice.SendToggleRecordStop();
                TestAudio.Pump(500);
                BaseAudioInputDevice.SendStopPressed();
                // This 500 ms recording sets the reference length for the two 200 ms recordings
                // that follow.
                int wLength = wControl.AudioLenght;

                // overwriting 200 ms at the start keeps the length
                BaseAudioInputDevice.SendInsertOverwritePressed();
                Assert.Equal(RecordingMode.Overwrite, wControl.RecordingMode);
                // Overwriting 200 ms from the start stays inside the 500 ms already recorded, so
                // the length must not change.
                wControl.SeekToPosition(0);
                BaseAudioInputDevice.SendToggleRecordStop();
                TestAudio.Pump(200);
                BaseAudioInputDevice.SendStopPressed();
                Assert.Equal(wLength, wControl.AudioLenght);

                // inserting 200 ms at the start lengthens it
                BaseAudioInputDevice.SendInsertOverwritePressed();
                Assert.Equal(RecordingMode.Insert, wControl.RecordingMode);
                wControl.SeekToPosition(0);
                BaseAudioInputDevice.SendToggleRecordStop();
                TestAudio.Pump(200);
                BaseAudioInputDevice.SendStopPressed();
                // Inserting about 200 ms must add between 150 and 600 ms to the reference length.
                Assert.InRange(wControl.AudioLenght, wLength + 150, wLength + 600);
            }
            finally
            {
                wPedal.AudioControl = null;
                wControl.Dispose();
            }
        }
    }
}
