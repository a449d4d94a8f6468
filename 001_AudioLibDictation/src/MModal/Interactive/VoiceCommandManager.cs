using System;
using System.Windows.Forms;
using ANYMODALCAPTURECTRLLib;
using AudioLib.Dictation.Devices;
using CommonLib.Exception;

namespace AudioLib.Dictation.MModal.Interactive
{
    public static partial class VoiceCommandManager
    {
        #region Private Members

        private static InteractiveDevice mInteractiveDevice = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// MyInteractiveDevice
        /// </summary>
        public static InteractiveDevice MyInteractiveDevice { get { return mInteractiveDevice; } }

        #endregion

        #region Private Methods

        /// <summary>
        /// Forwards AmeSpeechControl command executions to subscribers of
        /// AmeSpeechCommandRaisedEvent.
        /// </summary>
        private static void mAmeSpeechControl_commandExecuted(AmeSpeechControl ctrl, AsyncResult result)
        {
            if (AmeSpeechCommandRaisedEvent != null)
            {
                AmeSpeechCommandRaisedEvent(ctrl, result);
            }
        }

        /// <summary>
        /// Event raised when recognition occurs
        /// </summary>
        public static event _IAsyncRecognizerEvents_resultFinalizedEventHandler RecognizerRasiedEvent;

        /// <summary>
        /// Handler for input ame speech command specific event
        /// </summary>
        public static event _IAmeSpeechControlEvents_commandExecutedEventHandler AmeSpeechCommandRaisedEvent;

        /// <summary>
        /// Handler for input dictionary specific event
        /// </summary>
        public static event _IAsyncRecognizerEvents_resultFinalizedEventHandler BeforeInteractiveAction;

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds Ame (Anymodal Mike Event) voice command with custom confidence threshold
        /// </summary>
        /// <param name="aGrammarId">Grammar id</param>
        /// <param name="aSuspendOnResult">Suspends recognition whenever grammar is recognized</param>
        /// <param name="aGrammar">Grammar</param>
        public static void AddVoiceCommandWithCustomConfidenceThreshold(string aGrammarId, bool aSuspendOnResult, string aGrammar, float aConfidence)
        {
            // If there is no recognizer the call is dropped and nothing is queued. When one
            // exists, the work runs on the UI thread through mInteractiveDevice.
            if (InteractiveDevice.Instance.mASyncRecognizer == null)
            {
                return;
            }

            InteractiveDevice.Instance.BeginInvoke(new MethodInvoker(() =>
            {
                if (mInteractiveDevice != null && mInteractiveDevice.mASyncRecognizer != null)
                {
                    mInteractiveDevice.mASyncRecognizer.addGrammarField(aGrammarId, aSuspendOnResult, aGrammar, aConfidence);
                    mInteractiveDevice.mASyncRecognizer.commitChanges();
                }
            }));
        }

        /// <summary>
        /// Adds Ame (Anymodal Mike Event) voice command
        /// </summary>
        /// <param name="aGrammarId">Grammar id</param>
        /// <param name="aSuspendOnResult">Suspends recognition whenever grammar is recognized</param>
        /// <param name="aGrammar">Grammar</param>
        public static void AddVoiceCommand(string aGrammarId, bool aSuspendOnResult, string aGrammar)
        {
            if (InteractiveDevice.Instance.mASyncRecognizer == null)
            {
                return;
            }

            InteractiveDevice.Instance.BeginInvoke(new MethodInvoker(() =>
            {
                if (mInteractiveDevice != null && mInteractiveDevice.mASyncRecognizer != null)
                {
                    // Uses a default confidence threshold of 0.05.
                    mInteractiveDevice.mASyncRecognizer.addGrammarField(aGrammarId, aSuspendOnResult, aGrammar, 0.05f);
                    mInteractiveDevice.mASyncRecognizer.commitChanges();
                }
            }));
        }

        /// <summary>
        /// Adds Ame (Anymodal Mike Event) embedded voice command
        /// </summary>
        /// <param name="aGrammarId">Grammar id</param>
        /// <param name="aSuspendOnResult">Suspends recognition whenever grammar is recognized</param>
        /// <param name="aGrammar">Grammar</param>
        public static void AddEmbeddedVoiceCommand(string aGrammarId, bool aSuspendOnResult, string aGrammar)
        {
            if (InteractiveDevice.Instance.mASyncRecognizer == null)
            {
                return;
            }

            InteractiveDevice.Instance.BeginInvoke(new MethodInvoker(() =>
            {
                if (mInteractiveDevice != null && mInteractiveDevice.mASyncRecognizer != null)
                {
                    // Embedded commands use a fixed 0.5 confidence, are placed in the "commands"
                    // field group and are enabled before the changes are committed.
                    mInteractiveDevice.mASyncRecognizer.addEmbeddedGrammarField(aGrammarId, aSuspendOnResult, aGrammar, 0.5f);
                    mInteractiveDevice.mASyncRecognizer.setFieldGroup(aGrammarId, "commands");
                    mInteractiveDevice.mASyncRecognizer.setEnabled(aGrammarId, true);
                    mInteractiveDevice.mASyncRecognizer.commitChanges();
                }
            }));
        }

        /// <summary>
        /// Event raised when uttarance ends
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="result"></param>
        public static void mASycnRecognizer_resultFinalized(AsyncRecognizer rec, AsyncResult result)
        {
            // Only the first alternative is examined; an empty result array throws here, before
            // any listener runs.
            AsyncResultAlternative wResultAlternative = (AsyncResultAlternative)((object[])result.getResultAlternatives())[0];

            // BeforeInteractiveAction sees every result, MainShell ones included, before the
            // result is routed.
            if (BeforeInteractiveAction != null)
            {
                BeforeInteractiveAction(rec, result);
            }

            // MainShell results are handled here and never reach RecognizerRasiedEvent; MainShell
            // command ids other than the two below are ignored.
            if (wResultAlternative.getFieldId() == "MainShell")
            {
                string wCommandId = getResultDetail(wResultAlternative, "commandId");

                // Check for Dictionary command
                if (wCommandId == "editDictionary")
                {
                    CaptureUIControlHelper.ShowDictationaryControl(mInteractiveDevice);
                }
                // check to see if the command was a microphone selection command
                else if (wCommandId == "microphonewizard")
                {
                    CaptureUIControlHelper.ShowMicrophoneGainWizard(mInteractiveDevice);
                }

                // Let standard ame command control handler deal with other commands
            }
            else if (RecognizerRasiedEvent != null)
            {
                RecognizerRasiedEvent(rec, result);
            }
        }

        private static void mAmeSpeechControl_performCorrection(AmeSpeechControl ctrl, AsyncResult result)
        {
            CaptureUIControlHelper.ShowCorrectionDialog(mInteractiveDevice);
        }

        public static string GetLogStringFromResult(AsyncResult result)
        {
            var ret = "";

            if (result != null)
            {
                AsyncResultAlternative wResultAlternative = (AsyncResultAlternative)((object[])result.getResultAlternatives())[0];

                // Confidence is taken as a fraction: 0.8734 becomes 87.34 in the log text.
                decimal wConf = (decimal)Math.Round(wResultAlternative.getConfidence() * 100, 2);

                ret = wResultAlternative.getText() + " [ Conf: " + wConf.ToString() + "%] ";
            }

            return ret;
        }

        /// <summary>
        /// Enables or disables the grammar field with id aId; with no device the call does nothing.
        /// </summary>
        public static void Load(string aId, bool aLoad)
        {
            if (mInteractiveDevice != null)
            {
                mInteractiveDevice.mASyncRecognizer.setEnabled(aId, aLoad);
            }
        }
        #endregion
    }
}
