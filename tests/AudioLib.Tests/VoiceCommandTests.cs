/*
 * Checks the voice-command path end to end. A JSGF grammar is built from prefixes and commands and
 * registered with VoiceCommandManager for the shared InteractiveDevice, which is activated on an
 * interactive control. Spoken phrases are then fed straight into the device's recognizer.
 * Recognizer results and executed commands are caught through the manager's static events.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ANYMODALCAPTURECTRLLib;
using AudioLib.Dictation.Devices;
using AudioLib.Dictation.MModal;
using AudioLib.Dictation.MModal.Interactive;
using AxAnyModalEditCtrl2Lib;
using Xunit;

namespace AudioLib.Tests
{
    [Collection("RisServer")]
    public class VoiceCommandTests
    {
        [Fact]
        public void ActivatedDeviceRunsVoiceCommandsAndCorrectThat()
        {
            // Every command is paired with every prefix in one public rule named by the command
            // without spaces. The commandId tag carries the command as written, so "open
            // impression" resolves to impression.
            string wGrammar = VoiceCommand.CreateGrammar(new List<string> { "go to", "open" }, "Navigation", new List<string> { "next field", "impression" });
            Assert.Equal("#JSGF V1.0 ASCII en;grammar Navigation;" +
                         "public <nextfield> = (go to next field | open next field) {this.commandId='next field'};" +
                         "public <impression> = (go to impression | open impression) {this.commandId='impression'};", wGrammar);

            var wForm = new Form();
            var wEditor = new AxCdsEditorCtrl();
            wForm.Controls.Add(wEditor);
            var wControl = new MModalInteractiveControl(wForm) { AudioControlProxy = wEditor };
            InteractiveDevice wDevice = InteractiveDevice.Instance;
            var wHandle = wDevice.Handle;
            AsyncResultAlternative wRecognized = null, wCommand = null;
            string wDialog = null;
            // Both handlers keep the first result alternative, so the asserts can read its
            // commandId detail and field id.
            _IAsyncRecognizerEvents_resultFinalizedEventHandler wHandler = (rec, result) => wRecognized = (AsyncResultAlternative)((object[])result.getResultAlternatives())[0];
            _IAmeSpeechControlEvents_commandExecutedEventHandler wCommandHandler = (ctrl, result) => wCommand = (AsyncResultAlternative)((object[])result.getResultAlternatives())[0];
            // closes the correction dialog that "correct that" opens
            var wCloser = new Timer { Interval = 50 };
            // Every 50 ms, closes the first open PopupDialogBase and records its title, which ends
            // the PumpUntil wait.
            wCloser.Tick += (s, e) => { foreach (Form wOpen in Application.OpenForms) if (wOpen is UILib.Forms.PopupDialogBase) { wDialog = wOpen.Text; wOpen.Close(); break; } };
            VoiceCommandManager.RecognizerRasiedEvent += wHandler;
            VoiceCommandManager.AmeSpeechCommandRaisedEvent += wCommandHandler;
            try
            {
                wForm.Show();
                wDevice.CorrectionCommandsEnabled = true;
                wDevice.Activate(wControl);
                VoiceCommandManager.AddVoiceCommand("Navigation", false, wGrammar);
                TestAudio.Pump(200);

                wDevice.mASyncRecognizer.hear("open impression");
                Assert.Equal("impression", wRecognized.getDetail("commandId"));
                // The executed command reports the grammar name, Navigation, as its field id.
                Assert.Equal("Navigation", wCommand.getFieldId());

                wControl.Record();
                wCloser.Start();
                wDevice.mASyncRecognizer.hear("correct that");
                TestAudio.PumpUntil(() => wDialog != null, 3000);
                Assert.Equal(Localization.Lang.InteractiveDictation, wDialog);
            }
            finally
            {
                wCloser.Dispose();
                VoiceCommandManager.RecognizerRasiedEvent -= wHandler;
                VoiceCommandManager.AmeSpeechCommandRaisedEvent -= wCommandHandler;
                // The device is a shared instance, so it is deactivated and the static handlers
                // removed, leaving nothing attached for later tests.
                wDevice.Deactivate();
                wForm.Dispose();
            }
        }
    }
}
