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
        /// The value a recognized grammar rule set for aDetailName (e.g. "commandId" from
        /// {this.commandId='...'}); null when the rule set none.
        /// </summary>
        private static string getResultDetail(AsyncResultAlternative aResultAlternative, string aDetailName)
        {
            return aResultAlternative.getDetail(aDetailName);
        }
    }
}
