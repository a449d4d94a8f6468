/*
 * Drives MModalRecorderControl and the editor-backed MModalAudioControl through loading,
 * recording, exporting and playing short generated WAV dictations. The Windows Forms message loop
 * is pumped while loads and playback run. Each test builds its dictation with Tone, loads it with
 * SetDictationKey and polls IsAudioLoaded before acting. AudioLenght and Position are in
 * milliseconds, so a 600 ms tone reads back as 600. Being in the RisServer collection shares one
 * settings server with the other members and keeps them from running in parallel, since they share
 * the microphone environment variable and the static load lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioLib.Dictation.MModal;
using AxAnyModalEditCtrl2Lib;
using Xunit;

namespace AudioLib.Tests
{
    /// <summary>
    /// The M*Modal batch recorder (MModalRecorderControl over CdsCaptureCtrlProxy) and player
    /// (MModalAudioControl over the report editor) on the capture and editor stand-ins.
    /// </summary>
    [Collection("RisServer")]
    public class MModalTests
    {
        /// <summary>
        /// Builds aMs milliseconds of a sine at aHz, peaking at aPeak, at 11025 samples per second;
        /// 1000 ms gives 11025 samples and 600 ms gives 6615.
        /// </summary>
        static short[] Tone(int aHz, int aMs, int aPeak)
        {
            var wSamples = new short[11025 * aMs / 1000];
            for (int i = 0; i < wSamples.Length; i++)
                wSamples[i] = (short)(aPeak * Math.Sin(2 * Math.PI * aHz * i / 11025));
            return wSamples;
        }

        [Fact]
        public void RecordingIsInsertedIntoTheLoadedDictationAndExported()
        {
            TestAudio.UseToneAsMicrophone();
            short[] wLoaded = Tone(1000, 1000, 3000);
            string wExport = Path.Combine(Path.GetTempPath(), "audiolib-tests-mmodal-" + Guid.NewGuid() + ".wav");
            var wRecorder = new MModalRecorderControl(null);
            try
            {
                wRecorder.SetDictationKey(-5, TestAudio.Wav(wLoaded, 11025));
                TestAudio.PumpUntil(() => wRecorder.IsAudioLoaded, 5000);
                Assert.Equal(1000, wRecorder.AudioLenght);

                wRecorder.RecordingMode = AudioLib.Dictation.RecordingMode.Insert;
                wRecorder.Position = 0;
                wRecorder.Record();
                TestAudio.Pump(400);
                wRecorder.Stop();
                wRecorder.ExportAudio(wExport);

                short[] wExported = TestAudio.Samples(File.ReadAllBytes(wExport));
                // Insert at position 0 puts the new audio before the loaded samples, so the length
                // difference is the recorded part. About 400 ms of pumping must give 3307 to 11025
                // samples (300 to 1000 ms).
                int wRecorded = wExported.Length - wLoaded.Length;
                Assert.InRange(wRecorded, 11025 * 300 / 1000, 11025 * 1000 / 1000);
                // the microphone's tone (peak 12000) comes first, the loaded dictation follows unchanged
                Assert.Contains(wExported.Take(wRecorded), s => s > 10000);
                Assert.Equal(wLoaded, wExported.Skip(wRecorded));
            }
            finally
            {
                wRecorder.Dispose();
                File.Delete(wExport);
            }
        }

        [Fact]
        public void TheDictationSetWhileAnotherLoadsIsTheOneLoaded()
        {
            var wRecorder = new MModalRecorderControl(null);
            try
            {
                // the first load has its audio and waits for the load lock when the second key is set
                lock (AudioLib.Dictation.BaseAudioControl.mLoadAudioCriticalSec)
                {
                    wRecorder.SetDictationKey(-5, TestAudio.Wav(Tone(1000, 1000, 3000), 11025));
                    TestAudio.Pump(300);
                    wRecorder.SetDictationKey(-6, TestAudio.Wav(Tone(1000, 600, 3000), 11025));
                }
                TestAudio.PumpUntil(() => wRecorder.IsAudioLoaded, 5000);
                // 600 rather than 1000 shows that the later key won: once the lock was released,
                // the first load did not replace it.
                Assert.Equal(600, wRecorder.AudioLenght);
            }
            finally
            {
                wRecorder.Dispose();
            }
        }

        [Fact]
        public void AFailedExportLeavesTheDictationOpenForRecording()
        {
            TestAudio.UseToneAsMicrophone();
            var wRecorder = new MModalRecorderControl(null);
            try
            {
                wRecorder.SetDictationKey(-5, TestAudio.Wav(Tone(1000, 500, 3000), 11025));
                TestAudio.PumpUntil(() => wRecorder.IsAudioLoaded, 5000);

                // the target folder does not exist, so the copy fails
                wRecorder.ExportAudio(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "dictation.wav"));
                // Record must still start after the failed copy; with no catch around ExportAudio,
                // the test also requires that ExportAudio did not throw.
                wRecorder.Record();
                Assert.True(wRecorder.IsRecording);
                wRecorder.Stop();
            }
            finally
            {
                wRecorder.Dispose();
            }
        }

        [Fact]
        public void EditorPlaysTheLoadedDictationToTheEnd()
        {
            var wForm = new Form();
            var wEditor = new AxCdsEditorCtrl();
            wForm.Controls.Add(wEditor);
            // The editor is set as proxy in the initializer, before any dictation key, so the load
            // goes through the editor placed on the form.
            var wPlayer = new MModalAudioControl(wForm) { AudioControlProxy = wEditor };
            try
            {
                wPlayer.SetDictationKey(-5, TestAudio.Wav(Tone(300, 600, 9000), 11025));
                TestAudio.PumpUntil(() => wPlayer.IsAudioLoaded, 5000);
                Assert.Equal(600, wPlayer.AudioLenght);

                wPlayer.Play();
                Assert.True(wPlayer.IsPlaying);
                TestAudio.Pump(200);
                // After about 200 ms the position must be past 100 but short of the end; once
                // IsPlaying turns false it must rest at the full 600 ms.
                Assert.InRange(wPlayer.Position, 100, 550);
                TestAudio.PumpUntil(() => !wPlayer.IsPlaying, 3000);
                Assert.Equal(600, wPlayer.Position);
            }
            finally
            {
                wPlayer.Dispose();
                wForm.Dispose();
            }
        }
    }
}
