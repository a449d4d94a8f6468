/*
 * Supplies WAV audio for the tests. It writes PCM images from sample arrays, reads samples back
 * out of them, and points the winmm microphone at a generated tone through an environment
 * variable. Pump and PumpUntil run the Windows Forms message loop, so timers and BeginInvoke
 * callbacks fire on the test thread while a test waits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AudioLib.Tests
{
    /// <summary>
    /// Sound for the stand-in microphone and helpers to let Windows Forms timers run.
    /// </summary>
    internal static class TestAudio
    {
        /// <summary>
        /// Writes a 440 Hz tone (16-bit mono, 11025 samples/s) and makes it what the winmm
        /// stand-in's microphone hears; returns the path.
        /// </summary>
        public static string UseToneAsMicrophone()
        {
            // The same file name is overwritten on every call, so every caller hears the same
            // one-second 440 Hz tone peaking at 12000.
            string wPath = Path.Combine(Path.GetTempPath(), "audiolib-tests-tone.wav");
            const int wRate = 11025;
            var wSamples = new short[wRate];
            for (int i = 0; i < wSamples.Length; i++)
                wSamples[i] = (short)(12000 * Math.Sin(2 * Math.PI * 440 * i / wRate));
            File.WriteAllBytes(wPath, Wav(wSamples, wRate));
            Environment.SetEnvironmentVariable("WINMM_STANDIN_INPUT", wPath);
            return wPath;
        }

        public static byte[] Wav(short[] aSamples, int aRate)
        {
            using (var wStream = new MemoryStream())
            using (var w = new BinaryWriter(wStream))
            {
                // Writes a 44-byte header. The RIFF size is the 36 remaining header bytes plus 2
                // bytes per sample. The fmt chunk is 16 bytes: format 1 (PCM), 1 channel, the
                // rate, a byte rate of rate × 2, block align 2 and 16 bits. Tags go out as char
                // arrays because BinaryWriter.Write(string) would add a length prefix.
                w.Write("RIFF".ToCharArray()); w.Write(36 + aSamples.Length * 2);
                w.Write("WAVEfmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(aRate); w.Write(aRate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(aSamples.Length * 2);
                foreach (short s in aSamples) w.Write(s);
                w.Flush();
                return wStream.ToArray();
            }
        }

        /// <summary>The 16-bit samples of a PCM WAV image's data chunk.</summary>
        public static short[] Samples(byte[] aWav)
        {
            // Chunks start at byte 12, after the RIFF header and WAVE tag. Each step skips the 8
            // header bytes, the chunk length, and one pad byte when the length is odd. A data
            // length past the image is cut to the bytes present, and an image with no data chunk
            // yields an empty array.
            int wOffset = 12;
            while (wOffset + 8 <= aWav.Length)
            {
                string wId = System.Text.Encoding.ASCII.GetString(aWav, wOffset, 4);
                int wLen = BitConverter.ToInt32(aWav, wOffset + 4);
                if (wId == "data")
                {
                    var wSamples = new short[Math.Min(wLen, aWav.Length - wOffset - 8) / 2];
                    Buffer.BlockCopy(aWav, wOffset + 8, wSamples, 0, wSamples.Length * 2);
                    return wSamples;
                }
                wOffset += 8 + wLen + (wLen & 1);
            }
            return new short[0];
        }

        /// <summary>Runs the message loop (timers, BeginInvoke) for the given time.</summary>
        public static void Pump(int aMilliseconds)
        {
            var wWatch = Stopwatch.StartNew();
            while (wWatch.ElapsedMilliseconds < aMilliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static void PumpUntil(Func<bool> aDone, int aTimeout)
        {
            var wWatch = Stopwatch.StartNew();
            while (!aDone() && wWatch.ElapsedMilliseconds < aTimeout)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
