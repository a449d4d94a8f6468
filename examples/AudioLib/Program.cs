using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AudioLib.Dictation.MCI;
using AudioLib.Dictation.MModal.Interactive;

namespace AudioLibExample
{
    /// <summary>
    /// Records two seconds through AudioLib's MCI recorder into a WAV file (on Linux the winmm
    /// stand-in's microphone hears the WAV file named by WINMM_STANDIN_INPUT, else silence) and
    /// prints the voice-command grammar AudioLib builds for two commands.
    /// Usage: mono AudioLibExample.exe [output.wav]
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string wOutput = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "dictation.wav");
            MciCaptureCtrlProxySS wRecorder = MciCaptureCtrlProxySS.Instance;

            Console.WriteLine("Recording devices: " + string.Join(", ", wRecorder.GetAvailableRecordingDevices()));
            wRecorder.Initialize("example");
            wRecorder.Record("example", false);
            Thread.Sleep(2000);
            wRecorder.Stop("example");
            Console.WriteLine("Recorded " + wRecorder.GetLength("example") + " ms");
            wRecorder.Save("example", wOutput);
            wRecorder.Close("example");
            Console.WriteLine("Saved " + wOutput);

            Console.WriteLine(VoiceCommand.CreateGrammar("go to", "Navigation", new List<string> { "next field", "impression" }));
        }
    }
}
