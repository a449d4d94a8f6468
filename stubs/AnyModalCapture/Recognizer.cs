// Stands in for the M*Modal recognizer objects of ANYMODALCAPTURECTRLLib: server connection,
// asynchronous recognizer with JSGF grammar fields, results, user manager and settings, the
// speech-control that joins a recognizer to an editor, and the capture logger.
// A plain stand-in: the recognizer hears text through hear(...) instead of a microphone and
// matches it against the committed, enabled grammar fields (public rules of the form
// "public <rule> = (phrase | phrase) {this.commandId='id'};"); user settings are kept per author
// in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace ANYMODALCAPTURECTRLLib
{
    public delegate void _IAsyncRecognizerEvents_resultFinalizedEventHandler(AsyncRecognizer rec, AsyncResult result);
    public delegate void _IAsyncRecognizerEvents_zeroSpeedVsAccuracyEventHandler(AsyncRecognizer rec, bool isZero);
    public delegate void _IAmeSpeechControlEvents_commandExecutedEventHandler(AmeSpeechControl ctrl, AsyncResult result);
    public delegate void _IAmeSpeechControlEvents_performCorrectionEventHandler(AmeSpeechControl ctrl, AsyncResult result);

    public class serverConnection
    {
        internal serverConnection(string aEndpoint, string aUser, string aAccount) { Endpoint = aEndpoint; User = aUser; Account = aAccount; }
        internal string Endpoint { get; }
        internal string User { get; }
        internal string Account { get; }
    }

    public interface ServerConnectionFactory
    {
        serverConnection constructServerConnection(string aEndpoint, string aUserName, string aPassword, string aAccount);
    }

    public class ServerConnectionFactoryClass : ServerConnectionFactory
    {
        public serverConnection constructServerConnection(string aEndpoint, string aUserName, string aPassword, string aAccount)
        {
            return new serverConnection(aEndpoint, aUserName, aAccount);
        }
    }

    public class StorageManager
    {
        internal StorageManager(string aFolder) { Folder = aFolder; }
        internal string Folder { get; }
    }

    public class LocalRecognizerConfiguration
    {
        internal string ResourceName;
        internal StorageManager Storage;
        internal string Domain;
        internal int DataTransfer = -1;
        internal int RecordingStrategy;
        internal bool PartialResults;
        public void setRecognizerDomain2(string aDomain) { Domain = aDomain; }
        public void setDataTransferConfiguration(int aValue) { DataTransfer = aValue; }
        public void setRecordingStrategy(int aValue) { RecordingStrategy = aValue; }
        public void setCreatePartialResults(bool aValue) { PartialResults = aValue; }
    }

    /// <summary>Named string properties of one author.</summary>
    public class UserSettings
    {
        private readonly Dictionary<string, string> mProperties = new Dictionary<string, string>();
        internal UserSettings(string aAuthorId) { AuthorId = aAuthorId; }
        internal string AuthorId { get; }
        public bool hasProperty(string aName) { return mProperties.ContainsKey(aName); }
        public string getProperty(string aName)
        {
            string wValue;
            if (!mProperties.TryGetValue(aName, out wValue)) throw new KeyNotFoundException("No user setting " + aName);
            return wValue;
        }
        public void setProperty(string aName, string aValue) { mProperties[aName] = aValue; }
        public int getIntProperty(string aName) { return int.Parse(getProperty(aName), CultureInfo.InvariantCulture); }
        public void setIntProperty(string aName, int aValue) { setProperty(aName, aValue.ToString(CultureInfo.InvariantCulture)); }
        internal UserSettings Copy()
        {
            var wCopy = new UserSettings(AuthorId);
            foreach (var wPair in mProperties) wCopy.mProperties[wPair.Key] = wPair.Value;
            return wCopy;
        }
    }

    public interface UserManager
    {
        UserSettings getSettings(string aAuthorId);
        void saveSettings(UserSettings aSettings);
    }

    /// <summary>Saved settings per author, shared by every user manager of the process.</summary>
    public class UserManagerClass : UserManager
    {
        private static readonly Dictionary<string, UserSettings> sSaved = new Dictionary<string, UserSettings>();
        public UserSettings getSettings(string aAuthorId)
        {
            lock (sSaved)
            {
                UserSettings wSettings;
                return aAuthorId != null && sSaved.TryGetValue(aAuthorId, out wSettings) ? wSettings.Copy() : null;
            }
        }
        public void saveSettings(UserSettings aSettings)
        {
            lock (sSaved) sSaved[aSettings.AuthorId ?? ""] = aSettings.Copy();
        }
    }

    public interface AsyncRecognizerFactory
    {
        StorageManager constructStorageManager2(string aFolder);
        string getDefaultRecognizerResourceName();
        LocalRecognizerConfiguration constructLocalRecognizerConfiguration3(string aResourceName, StorageManager aStorage);
        AsyncRecognizer constructLocalRecognizer4(int aDevice, serverConnection aConnection, LocalRecognizerConfiguration aConfiguration, UserManager aUserManager, string aAuthorId);
        UserSettings constructUserSettings(string aAuthorId);
    }

    public class AsyncRecognizerFactoryClass : AsyncRecognizerFactory
    {
        public StorageManager constructStorageManager2(string aFolder) { return new StorageManager(aFolder); }
        public string getDefaultRecognizerResourceName() { return "Radiology"; }
        public LocalRecognizerConfiguration constructLocalRecognizerConfiguration3(string aResourceName, StorageManager aStorage)
        {
            return new LocalRecognizerConfiguration { ResourceName = aResourceName, Storage = aStorage };
        }
        public AsyncRecognizer constructLocalRecognizer4(int aDevice, serverConnection aConnection, LocalRecognizerConfiguration aConfiguration, UserManager aUserManager, string aAuthorId)
        {
            return new AsyncRecognizer(aConnection, aConfiguration, aUserManager, aAuthorId);
        }
        public UserSettings constructUserSettings(string aAuthorId) { return new UserSettings(aAuthorId); }
    }

    public class AsyncResultAlternative
    {
        private readonly string mFieldId, mText;
        private readonly float mConfidence;
        private readonly Dictionary<string, string> mDetails;
        internal AsyncResultAlternative(string aFieldId, string aText, float aConfidence, Dictionary<string, string> aDetails)
        {
            mFieldId = aFieldId; mText = aText; mConfidence = aConfidence; mDetails = aDetails;
        }
        public string getFieldId() { return mFieldId; }
        public string getText() { return mText; }
        public float getConfidence() { return mConfidence; }
        /// <summary>A tag value the matched rule set ({this.name='value'}); null when it set none.</summary>
        public string getDetail(string aName)
        {
            string wValue;
            return mDetails.TryGetValue(aName, out wValue) ? wValue : null;
        }
    }

    public class AsyncResult
    {
        private readonly object[] mAlternatives;
        internal AsyncResult(params AsyncResultAlternative[] aAlternatives) { mAlternatives = aAlternatives; }
        public object getResultAlternatives() { return mAlternatives; }
    }

    /// <summary>
    /// Grammar fields are staged by add/set calls and take effect at commitChanges. hear(text)
    /// finalizes one utterance: the first enabled field whose rule matches the text gives the
    /// result; text no field matches is dictation (field "Dictation") while dictation is resumed.
    /// </summary>
    public class AsyncRecognizer
    {
        private class Field
        {
            public string Id, Group = "", Grammar;
            public bool SuspendOnResult, Embedded, Enabled = true;
            public float Confidence;
        }

        private readonly List<Field> mStaged = new List<Field>();
        private List<Field> mCommitted = new List<Field>();
        private readonly Dictionary<string, string> mWords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> mProperties = new Dictionary<string, string>();
        private readonly List<string[]> mAnnotations = new List<string[]>();
        private readonly AudioEventSource mSource = new AudioEventSource();
        private readonly UserManager mUserManager;
        private readonly string mAuthorId;
        private UserSettings mApplied;
        private bool mRecording;

        public event _IAsyncRecognizerEvents_resultFinalizedEventHandler resultFinalized;
        public event _IAsyncRecognizerEvents_zeroSpeedVsAccuracyEventHandler zeroSpeedVsAccuracy;

        internal AsyncRecognizer(serverConnection aConnection, LocalRecognizerConfiguration aConfiguration, UserManager aUserManager, string aAuthorId)
        {
            mUserManager = aUserManager ?? new UserManagerClass();
            mAuthorId = aAuthorId;
        }

        public AudioEventSource getAudioEventSource() { return mSource; }
        public UserManager getUserManager() { return mUserManager; }
        public void applyUserSettings(UserSettings aSettings) { mApplied = aSettings; }
        public bool IsRecording { get { return mRecording; } }

        public void resumeRecording() { mRecording = true; mSource.RaiseLevel(); }
        public void pauseRecording() { mRecording = false; }

        public void addWord(string aSpoken, string aWritten, string aDisplay, string aCategory, float aWeight) { mWords[aSpoken] = aWritten; }
        public void addResultAnnotationLog(int aLevel, string aName, string aValue) { mAnnotations.Add(new[] { aName, aValue }); }

        public void setFloatProperty(string aName, float aValue)
        {
            mProperties[aName] = aValue.ToString(CultureInfo.InvariantCulture);
            if (aName == "speedVsAccuracy" && aValue == 0f) zeroSpeedVsAccuracy?.Invoke(this, true);
        }

        public void setIntProperty(string aName, int aValue) { mProperties[aName] = aValue.ToString(CultureInfo.InvariantCulture); }

        public void addGrammarField(string aId, bool aSuspendOnResult, string aGrammar, float aConfidence)
        {
            Stage(new Field { Id = aId, SuspendOnResult = aSuspendOnResult, Grammar = aGrammar, Confidence = aConfidence });
        }

        public void addEmbeddedGrammarField(string aId, bool aSuspendOnResult, string aGrammar, float aConfidence)
        {
            Stage(new Field { Id = aId, SuspendOnResult = aSuspendOnResult, Grammar = aGrammar, Confidence = aConfidence, Embedded = true });
        }

        public void setFieldGroup(string aId, string aGroup) { Edit(aId, f => f.Group = aGroup); }
        public void setEnabled(string aId, bool aEnabled) { Edit(aId, f => f.Enabled = aEnabled); }

        public void commitChanges()
        {
            lock (mStaged)
                mCommitted = mStaged.ConvertAll(f => new Field { Id = f.Id, Group = f.Group, Grammar = f.Grammar, SuspendOnResult = f.SuspendOnResult, Embedded = f.Embedded, Enabled = f.Enabled, Confidence = f.Confidence });
        }

        /// <summary>The stand-in's microphone: one spoken utterance, finalized at once.</summary>
        public void hear(string aUtterance)
        {
            string wSpoken = Normalize(aUtterance);
            foreach (Field wField in mCommitted)
            {
                if (!wField.Enabled) continue;
                foreach (Match wRule in Regex.Matches(wField.Grammar, @"public\s*<[^>]+>\s*=\s*(?<body>[^{;]*)(\{(?<tags>[^}]*)\})?\s*;"))
                {
                    string wBody = wRule.Groups["body"].Value.Trim().TrimStart('(').TrimEnd(')');
                    foreach (string wPhrase in wBody.Split('|'))
                    {
                        if (Normalize(wPhrase) != wSpoken) continue;
                        var wDetails = new Dictionary<string, string>();
                        foreach (Match wTag in Regex.Matches(wRule.Groups["tags"].Value, @"this\.(?<name>\w+)\s*=\s*'(?<value>[^']*)'"))
                            wDetails[wTag.Groups["name"].Value] = wTag.Groups["value"].Value;
                        if (wField.SuspendOnResult) mRecording = false;
                        Finalize(new AsyncResultAlternative(wField.Id, aUtterance, 1f, wDetails));
                        return;
                    }
                }
            }
            if (mRecording)
            {
                string wWritten;
                Finalize(new AsyncResultAlternative("Dictation", mWords.TryGetValue(wSpoken, out wWritten) ? wWritten : aUtterance, 1f, new Dictionary<string, string>()));
            }
        }

        private void Finalize(AsyncResultAlternative aAlternative)
        {
            resultFinalized?.Invoke(this, new AsyncResult(aAlternative));
        }

        private static string Normalize(string aText)
        {
            return Regex.Replace(aText ?? "", @"\s+", " ").Trim().ToLowerInvariant();
        }

        private void Stage(Field aField)
        {
            lock (mStaged)
            {
                mStaged.RemoveAll(f => f.Id == aField.Id);
                mStaged.Add(aField);
            }
        }

        private void Edit(string aId, Action<Field> aChange)
        {
            lock (mStaged)
                foreach (Field wField in mStaged)
                    if (wField.Id == aId) aChange(wField);
        }
    }

    /// <summary>Joins a recognizer to an editor window and carries the speech options.</summary>
    public class AmeSpeechControl
    {
        private readonly Dictionary<string, string> mProperties = new Dictionary<string, string>();
        private AsyncRecognizer mRecognizer;
        public event _IAmeSpeechControlEvents_commandExecutedEventHandler commandExecuted;
        public event _IAmeSpeechControlEvents_performCorrectionEventHandler performCorrection;

        public bool AudioReplacementEnabled { get; set; }
        public bool CommandsEnabled { get; set; }
        public bool CorrectionCommandsEnabled { get; set; }
        public bool DictationEnabled { get; set; }
        public bool FormFillingFieldsEnabled { get; set; }
        public float CommandConfidenceThreshold { get; set; }

        public void connect(AsyncRecognizer aRecognizer, object aEditorWindow)
        {
            disconnect();
            mRecognizer = aRecognizer;
            if (mRecognizer != null) mRecognizer.resultFinalized += Recognizer_resultFinalized;
        }

        public void disconnect()
        {
            if (mRecognizer != null) mRecognizer.resultFinalized -= Recognizer_resultFinalized;
            mRecognizer = null;
        }

        public void setProperty(string aName, string aValue) { mProperties[aName] = aValue; }

        /// <summary>Command results at or above the threshold run as commands; "correct that" asks for correction.</summary>
        private void Recognizer_resultFinalized(AsyncRecognizer rec, AsyncResult result)
        {
            var wAlternative = (AsyncResultAlternative)((object[])result.getResultAlternatives())[0];
            if (CorrectionCommandsEnabled && wAlternative.getText().Trim().Equals("correct that", StringComparison.OrdinalIgnoreCase))
                performCorrection?.Invoke(this, result);
            else if (CommandsEnabled && wAlternative.getFieldId() != "Dictation" && wAlternative.getConfidence() >= CommandConfidenceThreshold)
                commandExecuted?.Invoke(this, result);
        }
    }

    /// <summary>Writes capture log lines to a file; the encrypted variant writes the same lines to the named file.</summary>
    public class CaptureLoggerClass
    {
        private int mThreshold;
        private string mFile;
        public void setLogThreshold(int aThreshold) { mThreshold = aThreshold; }
        public void enableLoggingByFile(string aFile) { mFile = aFile; Log(0, "capture log started"); }
        public void enableLoggingByEncryptedFile(string aFile, string aPassword, string aPassword2) { mFile = aFile; Log(0, "capture log started"); }
        public void Log(int aLevel, string aMessage)
        {
            if (mFile != null && aLevel >= mThreshold)
                File.AppendAllText(mFile, DateTime.Now.ToString("s") + " " + aMessage + Environment.NewLine);
        }
    }
}
