/*
 * Builds the single local AsyncRecognizer used for interactive dictation. It opens a server
 * connection from the given endpoint and credentials, and chooses the data transfer setting from
 * app config or the user's auto-download option. It configures a radiology-domain local recognizer
 * with per-utterance recording and no partial results, then wires its resultFinalized event to
 * VoiceCommandManager. InteractiveDevice.Instance must already exist, because its AuthorId is
 * read.
 */
using System;
using System.Configuration;
using ANYMODALCAPTURECTRLLib;
using AudioLib.Dictation.Devices;
using CommonLib.Configuration;
using WCFClient;

namespace AudioLib.Dictation.MModal.Interactive
{
    public class RecognizerFactory
    {
        public static AsyncRecognizer constructRecognizer(string aMModalEndPoint, string aMModalUserName, string aMModalPassword, string aMModalAccount)
        {
            ServerConnectionFactory wServerConnectionFactory = new ServerConnectionFactoryClass();
            serverConnection wServerConnection = wServerConnectionFactory.constructServerConnection(aMModalEndPoint, aMModalUserName, aMModalPassword, aMModalAccount);

            AsyncRecognizerFactory wAsyncRecognizerFactory = new AsyncRecognizerFactoryClass();

            StorageManager wStorageManager = wAsyncRecognizerFactory.constructStorageManager2(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/jalreVel/");

            bool wCreatePartialResults = false;
            AsyncRecognizer wAsyncRecognizer;

            // -1 means no usable app setting. A missing, empty, non-numeric or out-of-range value
            // (for example "abc" or "99999999999") stays at -1 or is reset to -1 in the catch, and
            // an explicit "-1" is treated the same way.
            int wMModalDataTransferValue = -1; // Default
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["MModalDataTransferValue"]))
            {
                try
                {
                    wMModalDataTransferValue = Convert.ToInt32(ConfigurationManager.AppSettings["MModalDataTransferValue"]);
                }
                catch
                {
                    wMModalDataTransferValue = -1; //Default
                }
            }

            // Configure the data transfer strategy
            if (wMModalDataTransferValue == -1)
            {
                // -1 is the default
                AConfigSettingBool wConfigSettingBool = (AConfigSettingBool)Config.GetRecognizerAutoDownload(DataStoreBase.UserConfig, DataStoreBase.UserKey);
                // The value comes from the user's recognizer auto-download option for the current
                // user key.
                if (wConfigSettingBool.CurrentValue)
                {
                    wMModalDataTransferValue = 29; // Auto Download Cacheable Resouces on User Login and Recognizer Access 
                }
                else
                {
                    wMModalDataTransferValue = 13; // Auto Download Cacheable Resouces on User Login 
                }
            }

            string wDefaultRecognizerResourceName = wAsyncRecognizerFactory.getDefaultRecognizerResourceName();

            // Local recognizer
            LocalRecognizerConfiguration wLocalRecognizerConfiguration = wAsyncRecognizerFactory.constructLocalRecognizerConfiguration3("", wStorageManager);
            wLocalRecognizerConfiguration.setRecognizerDomain2("Radiology");

            // By this point the value can no longer be -1, since that case was replaced by 29 or
            // 13, so the transfer configuration is set in every case. For example, an app setting
            // of "7" is passed through as 7.
            if (wMModalDataTransferValue != -1)
            {
                wLocalRecognizerConfiguration.setDataTransferConfiguration(wMModalDataTransferValue);
            }

            wLocalRecognizerConfiguration.setRecordingStrategy(0); // Start and stop after each utterance
            wLocalRecognizerConfiguration.setCreatePartialResults(wCreatePartialResults);

            UserManager wUserManager = new UserManagerClass();
            // A new UserManagerClass is created for each recognizer built here.
            wAsyncRecognizer = wAsyncRecognizerFactory.constructLocalRecognizer4(-3, wServerConnection, wLocalRecognizerConfiguration, wUserManager, InteractiveDevice.Instance.AuthorId);
            // Each recognizer built here sends finalized results to VoiceCommandManager. That
            // handler raises BeforeInteractiveAction and routes the MainShell commands
            // editDictionary and microphonewizard to the dictionary and gain dialogs. Results from
            // any other field go to RecognizerRasiedEvent.
            wAsyncRecognizer.resultFinalized += VoiceCommandManager.mASycnRecognizer_resultFinalized;
            return wAsyncRecognizer;
            
        }

        private static string getMachineResourceDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/MModal/TestAmeSpeechControl/";
        }
    }
}
