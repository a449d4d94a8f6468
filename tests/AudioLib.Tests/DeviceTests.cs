using AudioLib.Dictation.Devices;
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
            Config.SetSpeechMikeFunction1(DataStoreBase.UserConfig, DataStoreBase.UserKey, "SendNextFieldEvent");
            var wMike = new ZentevikInputDevice();
            int wDevice = SpeechMikeHardware.Connect(DataDeviceType.SpeechMikeIII);
            int wNextField = 0;
            InputDeviceInvocableEventHandler wHandler = () => wNextField++;
            DictationEvents.NextField += wHandler;
            try
            {
                ZentevikInputDevice.SetUserConfigSpeechMikeButtonFunctions();
                wMike.Activate(null);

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
    }
}
