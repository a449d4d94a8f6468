/*
 * Drives simulated dictation hardware and checks that a user's configured button, pedal, barcode
 * and keyboard functions reach the static event hubs or the audio control. Each test stores or
 * reads the user's config and connects a simulated device: SpeechMikeHardware, PowerMicHardware,
 * ScannerService, Windows key messages or the on-screen strip. It then activates the input device,
 * fires input, and asserts on a counter or on IsRecording. Finally blocks detach handlers from the
 * static events and disconnect devices. Tests that change pedal or play settings put the stored
 * values back, so later tests in the shared RisServer collection start from the same state.
 */
using System;
using System.Windows.Forms;
using AudioLib.Dictation.Controls;
using AudioLib.Dictation.Devices;
using AudioLib.Dictation.MCI;
using CommonLib;
using CommonLib.Configuration;
using CoreScanner;
using PIA.SpMikeCtrl;
using USBMGRLib;
using WCFClient;
using Xunit;

namespace AudioLib.Tests
{
    /// <summary>
    /// SpeechMike buttons and barcode scans reaching the commands the user configured.
    /// </summary>
    [Collection("RisServer")]
    public class DeviceTests
    {
        [Fact]
        public void SpeechMikeButtonRunsItsConfiguredDictationCommand()
        {
            // The function is stored before the button functions are loaded from user config and
            // before the device is activated.
            Config.SetSpeechMikeFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey, "SendNextFieldEvent");
            var wMike = new ZentevikInputDevice();
            int wDevice = SpeechMikeHardware.Connect(DataDeviceType.SpeechMikeIII);
            int wNextField = 0;
            // The handler counts raises. It is removed in finally because NextField is a static
            // event that outlives the test.
            InputDeviceInvocableEventHandler wHandler = () => wNextField++;
            DictationEvents.NextField += wHandler;
            try
            {
                ZentevikInputDevice.SetUserConfigSpeechMikeButtonFunctions();
                wMike.Activate(null);

                // A press followed by its release must raise the event exactly once, so the
                // assertion expects 1, not 2.
                SpeechMikeHardware.Press(wDevice, spmControlDeviceEvent.spmEventFunction1);
                SpeechMikeHardware.Press(wDevice, spmControlDeviceEvent.spmEventFunction1Release);

                Assert.Equal(1, wNextField);
            }
            finally
            {
                DictationEvents.NextField -= wHandler;
                wMike.Deactivate();
                SpeechMikeHardware.Disconnect(wDevice);
                wMike.Dispose();
            }
        }

        [Fact]
        public void ScannedBarcodeReachesItsConfiguredBarCodeEvent()
        {
            Config.SetSpeechMikeBarCodeEvent(DataStoreBase.UserConfig, DataStoreBase.UserKey, "SendDiagnoseOnAccessionNumberEvent");
            int wScanner = ScannerService.Attach();
            string wScanned = null;
            BarCodeDeviceInvocableEventHandler wHandler = aBarCode => wScanned = aBarCode;
            BarCodeEvents.DiagnoseOnAccessionNumber += wHandler;
            try
            {
                var wDevice = new MotorolaSymbolBarcodeInputDevice();
                MotorolaSymbolBarcodeInputDevice.SetUserConfigBarCodeMode();

                // The scanned text must reach the handler unchanged.
                ScannerService.Read(wScanner, "ACC-20461");

                Assert.Equal("ACC-20461", wScanned);
            }
            finally
            {
                BarCodeEvents.DiagnoseOnAccessionNumber -= wHandler;
                ScannerService.Detach(wScanner);
            }
        }

        [Fact]
        public void PowerMicButtonRunsItsConfiguredDictationCommand()
        {
            // The test expects a click on the INSERT button to follow this tab-forward setting and
            // raise NextSection once.
            Config.SetNunacePowerMicIITabForward(DataStoreBase.UserConfig, DataStoreBase.UserKey, "SendNextSectionEvent");
            PowerMic2Obj wMic = PowerMicHardware.Connect();
            int wNextSection = 0;
            InputDeviceInvocableEventHandler wHandler = () => wNextSection++;
            DictationEvents.NextSection += wHandler;
            try
            {
                var wDevice = new NuanceInputDevice();

                PowerMicHardware.Click(wMic, PMII_MICBUTTONS.pmbtnINSERT_ISRT);

                Assert.Equal(1, wNextSection);
                wDevice.Dispose();
            }
            finally
            {
                DictationEvents.NextSection -= wHandler;
                PowerMicHardware.Disconnect(wMic);
            }
        }
        [Fact]
        public void APedalSetInTheEditorRunsItsNewFunction()
        {
            TestAudio.UseToneAsMicrophone();
            // All three stored pedal functions are captured before the editor can change them, and
            // written back in finally, because the editor saves to the current user.
            string[] wStored = { Config.GetFootPedalFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue,
                Config.GetFootPedalFunction2(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue,
                Config.GetFootPedalFunction3(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue };
            var wMike = new ZentevikInputDevice();
            int wPedals = SpeechMikeHardware.Connect(DataDeviceType.FootPedal);
            var wControl = new MciAudioControlSS("ACC-7", null);
            var wForm = new Form();
            var wEditor = new FootPedalAssignment { PersonnelDS = DataStoreBase.UserConfig, SaveToCurrentUser = true };
            wEditor.SetUserKey(DataStoreBase.UserKey);
            wForm.Controls.Add(wEditor);
            try
            {
                wForm.Show();
                // The dictation key is set on the control before the device is activated with it.
                wControl.SetDictationKey(0);
                wMike.Activate(wControl);

                // the editor opens on the stored defaults; only pedal 1 is changed
                var wPedal1 = (UILib.Controls.RDropDownBox)wEditor.Controls.Find("mPedal1DropDownList", true)[0];
                // The editor must open on the stored value, with pedal 1 on rewind toggle.
                Assert.Equal(spmControlDeviceEvent.spmcREWIND_TOGGLE, wPedal1.SelectedValue);
                wPedal1.SelectedValue = spmControlDeviceEvent.spmcRECORD_TOGGLE;
                // Changing the list writes the user config at once, before
                // SavePedalFunctionsToDevice pushes the functions to the pedals.
                Assert.Equal("spmcRECORD_TOGGLE", Config.GetFootPedalFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue);
                wEditor.SavePedalFunctionsToDevice();

                // Two presses of pedal 1 must toggle recording on, then off.
                SpeechMikeHardware.PressPedal(wPedals, 1);
                Assert.True(wControl.IsRecording);
                SpeechMikeHardware.PressPedal(wPedals, 1);
                Assert.False(wControl.IsRecording);
            }
            finally
            {
                Config.SetFootPedalFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey, wStored[0]);
                Config.SetFootPedalFunction2(DataStoreBase.UserConfig, DataStoreBase.UserKey, wStored[1]);
                Config.SetFootPedalFunction3(DataStoreBase.UserConfig, DataStoreBase.UserKey, wStored[2]);
                wMike.Deactivate();
                SpeechMikeHardware.Disconnect(wPedals);
                wMike.Dispose();
                wForm.Dispose();
                wControl.Dispose();
            }
        }

        [Fact]
        public void ClearingASpeechMikeListKeepsTheStoredFunction()
        {
            string wStored = Config.GetSpeechMikeFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue;
            var wForm = new Form();
            var wEditor = new SpeechMikeButtonAssignment { PersonnelDS = DataStoreBase.UserConfig };
            wEditor.SetUserKey(DataStoreBase.UserKey);
            wForm.Controls.Add(wEditor);
            try
            {
                wForm.Show();
                var wFunction1 = (UILib.Controls.RDropDownBox)wEditor.Controls.Find("mFunction1DropDownList", true)[0];
                Assert.NotNull(wFunction1.SelectedValue);
                // Clearing the list to null must not write to config: the value read before the
                // form opened is still stored.
                wFunction1.SelectedValue = null;
                Assert.Equal(wStored, Config.GetSpeechMikeFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue);
            }
            finally
            {
                wForm.Dispose();
            }
        }

        [Fact]
        public void AFootPedalPluggedInBeforeTheStartRunsTheUsersFunction()
        {
            TestAudio.UseToneAsMicrophone();
            string wStored = Config.GetSpeechMikePlay(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue;
            // Play is set to record toggle before the pedals connect and before the device is
            // created, so the device must use a setting already stored when it starts. Pedal 2 is
            // the one expected to follow it.
            Config.SetSpeechMikePlay(DataStoreBase.UserConfig, DataStoreBase.UserKey, "SendRecordToggleEvent");
            int wPedals = SpeechMikeHardware.Connect(DataDeviceType.FootPedal);
            var wMike = new ZentevikInputDevice();
            var wControl = new MciAudioControlSS("ACC-6", null);
            try
            {
                wControl.SetDictationKey(0);
                wMike.Activate(wControl);

                SpeechMikeHardware.PressPedal(wPedals, 2);
                Assert.True(wControl.IsRecording);
                SpeechMikeHardware.PressPedal(wPedals, 2);
                Assert.False(wControl.IsRecording);
            }
            finally
            {
                Config.SetSpeechMikePlay(DataStoreBase.UserConfig, DataStoreBase.UserKey, wStored);
                wMike.Deactivate();
                SpeechMikeHardware.Disconnect(wPedals);
                wMike.Dispose();
                wControl.Dispose();
            }
        }

        [Fact]
        public void F8OnTheKeyboardTogglesRecording()
        {
            TestAudio.UseToneAsMicrophone();
            var wControl = new MciAudioControlSS("ACC-8", null);
            var wKeyboard = new KeyboardInputDevice();
            var wKeys = new UILib.GlobalHooks.Keyboard.KeyMessageFilter();
            try
            {
                wControl.SetDictationKey(0);
                wKeyboard.Activate(wControl);
                wKeyboard.ReserveShortcuts();

                // 0x100 and 0x101 are the Windows key-down and key-up messages. Each F8 toggle
                // sends both through the filter, after the shortcuts have been reserved.
                Message wDown = Message.Create(IntPtr.Zero, 0x100, (IntPtr)(int)Keys.F8, IntPtr.Zero);
                Message wUp = Message.Create(IntPtr.Zero, 0x101, (IntPtr)(int)Keys.F8, IntPtr.Zero);
                wKeys.PreFilterMessage(ref wDown);
                wKeys.PreFilterMessage(ref wUp);
                Assert.True(wControl.IsRecording);
                // Pumping for 300 before the second F8 gives the recording a length, and the 250
                // to 1000 range allows for timing slack.
                TestAudio.Pump(300);
                wKeys.PreFilterMessage(ref wDown);
                wKeys.PreFilterMessage(ref wUp);
                Assert.False(wControl.IsRecording);
                Assert.InRange(wControl.AudioLenght, 250, 1000);
            }
            finally
            {
                wKeyboard.UnReserveShortcuts();
                wKeyboard.Deactivate();
                wKeyboard.Dispose();
                wControl.Dispose();
            }
        }

        [Fact]
        public void TransportStripButtonsRecordAndPlay()
        {
            TestAudio.UseToneAsMicrophone();
            var wControl = new MciAudioControlSS("ACC-9", null);
            var wForm = new Form();
            var wStrip = new GuiInputDevice();
            wForm.Controls.Add(wStrip);
            try
            {
                wForm.Show();
                wControl.SetDictationKey(0);
                wStrip.Activate(wControl);
                // Each strip button is found by name, and its first child control is the one
                // pressed. The parent is cast back to AudioControlButton for the IsActive check.
                Control wRec = wStrip.Controls.Find("btnRec", true)[0].Controls[0];
                Control wPlay = wStrip.Controls.Find("btnPlay", true)[0].Controls[0];
                Control wStop = wStrip.Controls.Find("btnStop", true)[0].Controls[0];

                // Record is pressed with a mouse-down, while stop and play are pressed with a
                // mouse-up.
                Press(wRec, true);
                Assert.True(wControl.IsRecording);
                TestAudio.Pump(400);
                Assert.True(((AudioControlButton)wRec.Parent).IsActive);
                Press(wStop, false);
                Assert.False(wControl.IsRecording);
                Assert.InRange(wControl.AudioLenght, 350, 1200);

                // Position is rewound to 0 so play starts at the beginning of the recording just
                // made.
                wControl.Position = 0;
                Press(wPlay, false);
                Assert.True(wControl.IsPlaying);
            }
            finally
            {
                wStrip.Deactivate();
                wForm.Dispose();
                wControl.Dispose();
            }
        }

        [Fact]
        public void ClosingTheDropDictationDialogKeepsTheInteractiveDevice()
        {
            InteractiveDevice wDevice = InteractiveDevice.Instance;
            // A Windows Forms timer ticks on the UI thread, so it can close the dialog only while
            // ActivateDropDictation is pumping messages. The first open DropDictation form found
            // is the one closed.
            var wCloser = new Timer { Interval = 50 };
            wCloser.Tick += (s, e) => { foreach (Form wOpen in Application.OpenForms) if (wOpen is AudioLib.Dictation.MModal.Interactive.DropDictation) { wOpen.Close(); break; } };
            try
            {
                wCloser.Start();
                wDevice.ActivateDropDictation();
                // The singleton device must survive the dialog closing.
                Assert.False(wDevice.IsDisposed);
            }
            finally
            {
                wCloser.Dispose();
            }
        }

        [Fact]
        public void ANewCaptureLogSessionKeepsThePreviousLog()
        {
            InteractiveDevice wDevice = InteractiveDevice.Instance;
            // The log folder is the RIS output path plus the user's lower-cased name. The old
            // log's last-write time is fixed so that the expected backup name, built from that
            // time, is known in advance.
            string wFolder = RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\Reporting\CaptureLogs\" + DataStoreBase.UserName.ToLower() + @"\";
            string wBackup = wFolder + "captureLog-2020-01-02 03.04.05.log";
            System.IO.Directory.CreateDirectory(wFolder);
            System.IO.File.WriteAllText(wFolder + "captureLog.txt", "previous session" + Environment.NewLine);
            System.IO.File.SetLastWriteTime(wFolder + "captureLog.txt", new DateTime(2020, 1, 2, 3, 4, 5));
            try
            {
                // a new session: the logger is set up afresh on its first trace message
                typeof(InteractiveDevice).GetField("mCaptureLogStarted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(wDevice, false);
                wDevice.mCaptureLoggerClass = null;

                wDevice.logBaseAudioeDeviceTraceMessage("new session");

                Assert.True(System.IO.File.Exists(wBackup));
                // The backup must hold the previous session's text unchanged. Only the backup is
                // deleted afterwards.
                Assert.Equal("previous session" + Environment.NewLine, System.IO.File.ReadAllText(wBackup));
            }
            finally
            {
                System.IO.File.Delete(wBackup);
            }
        }

        /// <summary>A left mouse button pressed (or released) on a strip button.</summary>
        static void Press(Control aButton, bool aDown)
        {
            // Builds a one-click left-button event at (5,5), then calls the protected OnMouseDown
            // or OnMouseUp by reflection so the button's handlers run without real input.
            var wArgs = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            typeof(Control).GetMethod(aDown ? "OnMouseDown" : "OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(aButton, new object[] { wArgs });
        }
    }
}
