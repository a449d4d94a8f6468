using ANYMODALCAPTURECTRLLib;
using AudioLib.Dictation.Devices;

namespace AudioLib.Dictation.MModal.Interactive
{
    public static partial class VoiceCommandManager
    {
        /// <summary>
        /// The commands act on the one interactive device of the application.
        /// </summary>
        static VoiceCommandManager()
        {
            mInteractiveDevice = InteractiveDevice.Instance;
        }

        /// <summary>
        /// Gives the device a recognizer for the signed-in user (unless it has one) and a speech
        /// control whose command and correction events reach the handlers of this class.
        /// </summary>
        internal static void ConnectSpeechControl(InteractiveDevice aDevice)
        {
            if (aDevice.mASyncRecognizer == null)
                aDevice.mASyncRecognizer = RecognizerFactory.constructRecognizer("", WCFClient.DataStoreBase.UserName, "", "");
            aDevice.mAmeSpeechControl = new AmeSpeechControl();
            aDevice.mAmeSpeechControl.commandExecuted += mAmeSpeechControl_commandExecuted;
            aDevice.mAmeSpeechControl.performCorrection += mAmeSpeechControl_performCorrection;
        }

        /// <summary>
        /// The value a recognized grammar rule set for aDetailName (e.g. "commandId" from
        /// {this.commandId='...'}); null when the rule set none.
        /// </summary>
        private static string getResultDetail(AsyncResultAlternative aResultAlternative, string aDetailName)
        {
            return aResultAlternative.getDetail(aDetailName);
        }
    }
}
