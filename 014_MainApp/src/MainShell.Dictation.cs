using System.Windows.Forms;
using AudioLib.Dictation;
using AudioLib.Dictation.Devices;
using AudioLib.Dictation.MCI;
using WCFClient.ServiceReference;

namespace MainApp
{
    /// <summary>
    /// The dictation transport: AudioLib's on-screen input device under the worklist, over an
    /// audio control for the loaded study's dictation (keyed by the study). When another study is
    /// loaded, or the window closes, the previous control is closed, which saves its recording to
    /// its dictation file, and disposed.
    /// </summary>
    public partial class MainShell
    {
        private readonly GuiInputDevice mInputDevice = new GuiInputDevice();
        private BaseAudioControl mAudioControl;

        partial void JoinDictation()
        {
            mInputDevice.Dock = DockStyle.Bottom;
            Controls.Add(mInputDevice);
            mWorklist.StudyLoaded += x =>
            {
                mInputDevice.Deactivate();
                CloseDictation();
                mAudioControl = new MciAudioControlSS(x, this);
                mAudioControl.SetDictationKey((int)mWorklist.CurrentStudy["study_key"]);
                mInputDevice.Activate(mAudioControl);
            };
        }

        private void CloseDictation()
        {
            if (mAudioControl != null)
            {
                mAudioControl.Close(ActionTypesMainAction.AutoSave);
                mAudioControl.Dispose();
                mAudioControl = null;
            }
        }
    }
}
