using System.Windows.Forms;
using AudioLib.Dictation.Devices;
using AudioLib.Dictation.MCI;

namespace MainApp
{
    /// <summary>
    /// The dictation transport: AudioLib's on-screen input device under the worklist, over an
    /// audio control for the selected study's dictation.
    /// </summary>
    public partial class MainShell
    {
        private readonly GuiInputDevice mInputDevice = new GuiInputDevice();

        partial void JoinDictation()
        {
            mInputDevice.Dock = DockStyle.Bottom;
            Controls.Add(mInputDevice);
            mWorklist.StudyLoaded += x =>
            {
                mInputDevice.Deactivate();
                mInputDevice.Activate(new MciAudioControlSS(x, this));
            };
        }
    }
}
