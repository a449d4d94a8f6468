/*
 * Wraps an ActiveX editor control that is loaded by reflection from interop assemblies found in
 * the output folder, and forwards calls to it by method or property name. Calls on the control
 * itself go through Exec and the property helpers. Audio calls first ask the control for its audio
 * player, and document calls first ask it for its visible document. Those calls then invoke the
 * method through an interface type taken from the interop assembly. Selection helpers chain calls
 * on range and pointer objects through ExecType to move and select field ranges.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WCFClient;

namespace AudioLib.Dictation.MModal
{
    public class AxCdsEditorCtrlProxy
    {
        /// <summary>
        /// The control created by the constructor. Calls meant for the control itself go to this
        /// instance; audio and document calls go to the objects it hands out.
        /// </summary>
        public AxHost Ctr;
        /// <summary>
        /// Shared by all instances and loaded at most once per process. Its interface types are
        /// used to invoke methods on the player, document, range and pointer objects.
        /// </summary>
        private static Assembly mAsm;
        /// <summary>
        /// The ActiveX wrapper assembly that holds the control type. It is assigned in the same
        /// branch as mAsm.
        /// </summary>
        private static Assembly mAxAsm;

        public AxCdsEditorCtrlProxy()
        {
            // Only mAsm is tested, which is enough because both assemblies are assigned together
            // in either branch.
            if (mAsm == null)
            {
                // The product name is trimmed, lowercased and stripped of spaces before comparing,
                // so " AnyModal Edit " becomes "anymodaledit" and takes this branch. Only the
                // wrapper file name differs between the branches; the interop file is the same.
                if (Application.ProductName.Trim().ToLower().Replace(" ", "").Equals("anymodaledit"))
                {
                    mAxAsm = Assembly.LoadFile(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\Interop.AxAnyModalEditCtrl2Lib.dll");
                    mAsm = Assembly.LoadFile(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\Interop.AnyModalEditCtrl2Lib.dll");
                }
                else
                {
                    mAxAsm = Assembly.LoadFile(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\AxInterop.AnyModalEditCtrl2Lib.dll");
                    mAsm = Assembly.LoadFile(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + @"\Interop.AnyModalEditCtrl2Lib.dll");
                }
            }

            // Each proxy creates a fresh control instance of this type from the shared wrapper
            // assembly.
            Type lType = mAxAsm.GetType("AxAnyModalEditCtrl2Lib.AxCdsEditorCtrl");
            this.Ctr = (AxHost)Activator.CreateInstance(lType);
        }

        public Object GetAudioPlayer() => Exec(Ctr, "GetAudioPlayer");
        public bool CanPlayback() => (bool)ExecAudio("CanPlayback");
        public void PlaybackStart() => ExecAudio("PlaybackStart");
        public void PlaybackStop() => ExecAudio("PlaybackStop");

        public Object GetVisibleDocument() => Exec(Ctr, "GetVisibleDocument");
        public void SetDocumentModelAsXmlString(String p, String p_2, String p_3) => ExecDoc("SetDocumentModelAsXmlString", p, p_2, p_3);
        public void InsertSectionTemplatesAsXmlString(String p) => ExecDoc("InsertSectionTemplatesAsXmlString", p);

        public void SetUserId(String userName, String userOid) => Exec(Ctr, "SetUserId", userName, userOid);
        public void SetUserIdAndRole(String userName, String userOid, String userRole) => Exec(Ctr, "SetUserIdAndRole", userName, userOid, userRole);

        public void LoadDocumentSetAsXmlString(string p) => Exec(Ctr, "LoadDocumentSetAsXmlString", p);
        public String SaveDocumentSetAsXmlString() => (string)Exec(Ctr, "SaveDocumentSetAsXmlString");
        public void LoadAudioFromMemory(byte[] p) => ExecAudio("LoadAudioFromMemory", p);

        /// <summary>
        /// Looks the method up by name on the control's runtime type. The name must match exactly
        /// one public method, because GetMethod throws AmbiguousMatchException on overloads and
        /// returns null when none exists, which then fails with a NullReferenceException. Results
        /// come back boxed, so the public wrappers cast them.
        /// </summary>
        private object Exec(object Ctr, string aMethod, params object[] aParams) => Ctr.GetType().GetMethod(aMethod).Invoke(Ctr, aParams);
        /// <summary>
        /// Two overloads let bool and object values use the same reflection setter. PlaybackVolume
        /// and PlaybackSpeed pick the object overload with a boxed float.
        /// </summary>
        private void ExecSetProperty(object Ctr, string aProperty, bool aParams) => Ctr.GetType().GetProperty(aProperty).SetValue(Ctr, aParams, null);
        private void ExecSetProperty(object Ctr, string aProperty, object aParams) => Ctr.GetType().GetProperty(aProperty).SetValue(Ctr, aParams, null);
        private object ExecGetProperty(object Ctr, string aProperty) => Ctr.GetType().GetProperty(aProperty).GetValue(Ctr, null);

        /// <summary>
        /// Fetches the audio player again on every call and invokes the named method through the
        /// IAudioPlayer interface type from the interop assembly. The lookup therefore does not
        /// rely on the runtime type of the object the control returns.
        /// </summary>
        private object ExecAudio(string aMethod, params object[] aParams)
        {
            object lObj = GetAudioPlayer();
            Type lType = mAsm.GetType("AnyModalEditCtrl2Lib.IAudioPlayer");
            return lType.GetMethod(aMethod).Invoke(lObj, aParams);
        }

        /// <summary>
        /// Same pattern as ExecAudio, applied to the visible document through ICdsEditorDocument.
        /// </summary>
        private object ExecDoc(string aMethod, params object[] aParams)
        {
            object lObj = GetVisibleDocument();
            Type lType = mAsm.GetType("AnyModalEditCtrl2Lib.ICdsEditorDocument");
            return lType.GetMethod(aMethod).Invoke(lObj, aParams);
        }

        /// <summary>
        /// Public general form of the two helpers above. The type argument is a short interface
        /// name that gets the interop namespace as a prefix, so "ITextRange" resolves to
        /// AnyModalEditCtrl2Lib.ITextRange.
        /// </summary>
        public object ExecType(object obj, string type, string aMethod, params object[] aParams)
        {
            Type lType = mAsm.GetType("AnyModalEditCtrl2Lib." + type);
            return lType.GetMethod(aMethod).Invoke(obj, aParams);
        }

        public Object GetVisibleSelection() => Exec(Ctr, "GetVisibleSelection");
        public void GetVisibleSelection_ToggleSection()
        {
            Object lSelection = GetVisibleSelection();
            ExecType(lSelection, "ITextRange", "ToggleSection");
        }

        public void GetVisibleSelection_InsertField(string wField)
        {
            Object lSelection = GetVisibleSelection();
            // InsertField is invoked with wField, which is passed on to the control.
            ExecType(lSelection, "ITextRange", "InsertField", wField);
        }

        public void GetVisibleSelection_PrevField()
        {
            Object lSelection = GetVisibleSelection();
            // Each step fetches the range's pointer afresh. Moving the begin to the previous field
            // begin, pinning the end there, then moving it to the field end leaves a range that is
            // selected on the last line.
            ExecType(ExecType(lSelection, "ITextRange", "GetBegin"), "ITextPointer", "MoveToPrevFieldBegin");
            ExecType(ExecType(lSelection, "ITextRange", "GetEnd"), "ITextPointer", "MoveTo", ExecType(lSelection, "ITextRange", "GetBegin"));
            ExecType(ExecType(lSelection, "ITextRange", "GetEnd"), "ITextPointer", "MoveToPrevFieldEnd");
            ExecType(lSelection, "ITextRange", "Select");
        }

        public void InsertNormal(string aNormalXml)
        {
            Object lSelection = GetVisibleSelection();
            ExecType(lSelection, "ITextRange", "InsertCdsFragmentAsXmlString", aNormalXml);
        }

        public void GetVisibleSelection_NextField()
        {
            Object lSelection = GetVisibleSelection();
            // Mirror of GetVisibleSelection_PrevField. The begin moves to the next field begin,
            // the end is moved onto it and then to that field's end, and Select shows the range.
            ExecType(ExecType(lSelection, "ITextRange", "GetBegin"), "ITextPointer", "MoveToNextFieldBegin");
            ExecType(ExecType(lSelection, "ITextRange", "GetEnd"), "ITextPointer", "MoveTo", ExecType(lSelection, "ITextRange", "GetBegin"));
            ExecType(ExecType(lSelection, "ITextRange", "GetEnd"), "ITextPointer", "MoveToNextFieldEnd");
            ExecType(lSelection, "ITextRange", "Select");
        }

        public void NewDocumentSet() => Exec(Ctr, "NewDocumentSet");
        public void Editable(bool aBoolean) => ExecSetProperty(Ctr, "Editable", aBoolean);
        /// <summary>
        /// The result is unboxed straight to Int32, so the player method must return that type or
        /// the cast throws.
        /// </summary>
        public int GetPlaybackLengthDownloaded() => (Int32)ExecAudio("GetPlaybackLengthDownloaded");
        public int GetPlaybackPos() => (Int32)ExecAudio("GetPlaybackPos");
        /// <summary>
        /// Volume, speed and rewind settings are properties of the control itself, whereas playback
        /// position and playing state go through the audio player.
        /// </summary>
        public Single PlaybackVolume
        {
            get => (float)ExecGetProperty(Ctr, "PlaybackVolume");
            set => ExecSetProperty(Ctr, "PlaybackVolume", value);
        }

        public Single PlaybackSpeed
        {
            get => (float)ExecGetProperty(Ctr, "PlaybackSpeed");
            set => ExecSetProperty(Ctr, "PlaybackSpeed", value);
        }

        public bool IsPlaying() => (bool)ExecAudio("IsPlaying");

        public bool RewindPlayback
        {
            get => (bool)ExecGetProperty(Ctr, "RewindPlayback");
            set => ExecSetProperty(Ctr, "RewindPlayback", value);
        }

        public void SetPlaybackPosition(int aPosition) => ExecAudio("SetPlaybackPos", aPosition);
    }
}
