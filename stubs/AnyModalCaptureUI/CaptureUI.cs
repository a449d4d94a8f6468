// Stands in for the M*Modal capture dialogs library (AnyModalCaptureUILib): the factory of the
// dictionary, command, dictation and recording controls and the tools forms (microphone
// selection and sensitivity). Plain Windows Forms stand-ins that show the recognizer's current
// devices and the user's settings and raise FormClosed when a tools form closes.
using System;
using System.Windows.Forms;
using ANYMODALCAPTURECTRLLib;

namespace AnyModalCaptureUILib
{
    /// <summary>The dialogs library's own user-manager interface.</summary>
    public interface UserManager : ANYMODALCAPTURECTRLLib.UserManager { }

    public enum FormIdentifier
    {
        MicrophoneSelection = 1,
        MicrophoneSensitivity = 2
    }

    public delegate void _IToolsFormCollectionEvents_FormClosedEventHandler(FormIdentifier formId);

    /// <summary>Common base: a control bound to a recognizer, its user manager and the user's settings.</summary>
    public class RecognizerControl : UserControl
    {
        protected AsyncRecognizer mRecognizer;
        protected ANYMODALCAPTURECTRLLib.UserManager mUserManager;
        protected UserSettings mUserSettings;
        protected readonly Label mLabel = new Label { Dock = DockStyle.Fill };

        public RecognizerControl() { Controls.Add(mLabel); }

        public void setRecognizer(AsyncRecognizer aRecognizer, ANYMODALCAPTURECTRLLib.UserManager aUserManager, UserSettings aUserSettings)
        {
            mRecognizer = aRecognizer;
            mUserManager = aUserManager;
            mUserSettings = aUserSettings;
            mLabel.Text = GetType().Name + (aRecognizer == null ? "" : ": " + aRecognizer.getAudioEventSource().getDeviceName());
        }

        public void SetRecognizer(AsyncRecognizer aRecognizer, ANYMODALCAPTURECTRLLib.UserManager aUserManager, UserSettings aUserSettings)
        {
            setRecognizer(aRecognizer, aUserManager, aUserSettings);
        }
    }

    public class DictionaryControl : RecognizerControl { }
    public class SpeechCommandControl : RecognizerControl { }
    public class DictationControl : RecognizerControl { }

    public class RecordingControl : RecognizerControl
    {
        internal bool StandAlone;
        /// <summary>The recording control's handler of SpeechMike buttons (itself: it records while the record button is held).</summary>
        public object GetSpeechMikeHandler() { return this; }
    }

    /// <summary>Toolbox of the capture dialogs; the tools are kept in the interactive device.</summary>
    public class InteractiveTools { }

    public class ToolsFormCollection
    {
        private AsyncRecognizer mRecognizer;
        private ANYMODALCAPTURECTRLLib.UserManager mUserManager;
        private UserSettings mUserSettings;
        private RecordingControl mRecordingControl;
        public event _IToolsFormCollectionEvents_FormClosedEventHandler FormClosed;

        public void SetRecognizer(AsyncRecognizer aRecognizer, ANYMODALCAPTURECTRLLib.UserManager aUserManager, UserSettings aUserSettings)
        {
            mRecognizer = aRecognizer; mUserManager = aUserManager; mUserSettings = aUserSettings;
        }

        public void SetRecordingControl(RecordingControl aRecordingControl) { mRecordingControl = aRecordingControl; }

        public void ShowMicrophoneSelectionForm() { Show(FormIdentifier.MicrophoneSelection, "Microphone selection"); }
        public void ShowMicrophoneSensitivityForm() { Show(FormIdentifier.MicrophoneSensitivity, "Microphone sensitivity"); }

        private void Show(FormIdentifier aId, string aTitle)
        {
            var wForm = new Form { Text = aTitle, Width = 360, Height = 200, StartPosition = FormStartPosition.CenterScreen };
            var wList = new ListBox { Dock = DockStyle.Fill };
            foreach (object wDevice in (object[])new CaptureFactoryClass().getAvailableRecordingDevices())
                wList.Items.Add(wDevice);
            if (mRecognizer != null)
                wList.SelectedItem = mRecognizer.getAudioEventSource().getDeviceName();
            wList.SelectedIndexChanged += (s, e) =>
            {
                if (mRecognizer != null && wList.SelectedItem != null)
                    mRecognizer.getAudioEventSource().setRecordingDevice(wList.SelectedItem.ToString());
            };
            if (mRecordingControl != null) { mRecordingControl.Dock = DockStyle.Bottom; wForm.Controls.Add(mRecordingControl); }
            wForm.Controls.Add(wList);
            wForm.FormClosed += (s, e) => FormClosed?.Invoke(aId);
            wForm.Show();
        }
    }

    public class AnyModalCaptureUI
    {
        public DictionaryControl constructDictionaryControl() { return new DictionaryControl(); }
        public SpeechCommandControl constructSpeechCommandControl() { return new SpeechCommandControl(); }
        public DictationControl constructDictationControl() { return new DictationControl(); }
        public RecordingControl constructRecordingControl2(bool aStandAlone) { return new RecordingControl { StandAlone = aStandAlone }; }
        public ToolsFormCollection constructToolsFormCollection() { return new ToolsFormCollection(); }
    }
}
