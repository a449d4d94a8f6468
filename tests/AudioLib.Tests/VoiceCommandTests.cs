using System.Collections.Generic;
using ANYMODALCAPTURECTRLLib;
using AudioLib.Dictation.Devices;
using AudioLib.Dictation.MModal.Interactive;
using Xunit;

namespace AudioLib.Tests
{
    [Collection("RisServer")]
    public class VoiceCommandTests
    {
        [Fact]
        public void GrammarIsBuiltAndRecognizedCommandIsDispatched()
        {
            string wGrammar = VoiceCommand.CreateGrammar(new List<string> { "go to", "open" }, "Navigation", new List<string> { "next field", "impression" });
            Assert.Equal("#JSGF V1.0 ASCII en;grammar Navigation;" +
                         "public <nextfield> = (go to next field | open next field) {this.commandId='next field'};" +
                         "public <impression> = (go to impression | open impression) {this.commandId='impression'};", wGrammar);

            AsyncRecognizer wRecognizer = RecognizerFactory.constructRecognizer("", "radiologist", "", "");
            InteractiveDevice wDevice = InteractiveDevice.Instance;
            var wHandle = wDevice.Handle;
            wDevice.mASyncRecognizer = wRecognizer;
            AsyncResultAlternative wRecognized = null;
            _IAsyncRecognizerEvents_resultFinalizedEventHandler wHandler = (rec, result) => wRecognized = (AsyncResultAlternative)((object[])result.getResultAlternatives())[0];
            VoiceCommandManager.RecognizerRasiedEvent += wHandler;
            try
            {
                VoiceCommandManager.AddVoiceCommand("Navigation", false, wGrammar);
                TestAudio.Pump(200);

                wRecognizer.hear("open impression");

                Assert.NotNull(wRecognized);
                Assert.Equal("Navigation", wRecognized.getFieldId());
                Assert.Equal("impression", wRecognized.getDetail("commandId"));
            }
            finally
            {
                VoiceCommandManager.RecognizerRasiedEvent -= wHandler;
                wDevice.mASyncRecognizer = null;
            }
        }
    }
}
