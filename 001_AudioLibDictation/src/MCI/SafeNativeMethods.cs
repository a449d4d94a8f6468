/*
 * Declares, through P/Invoke, the winmm functions and structures used for MCI audio control and
 * for wave device queries. Every function that takes text is bound to its ANSI export, so strings
 * cross as single-byte characters. The structures are sequential and follow the native layouts
 * field for field. mciSendCommand takes its parameter block as a raw pointer, so a caller copies
 * one of these structures to unmanaged memory and reads it back afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AudioLib.Dictation.MCI
{
    /// <summary>
    /// winmm declarations of the MCI string and command interfaces and the waveIn/waveOut device
    /// queries. On Linux under Mono the stand-in libwinmm.so beside this assembly answers them.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// Library name shared by every import below; changing it redirects all of them at once.
        /// </summary>
        private const string Winmm = "winmm.dll";

        /// <summary>
        /// MCI_SET is passed as uMsg to mciSendCommand. With it, MCI_WAVE_INPUT and MCI_WAVE_OUTPUT
        /// in dwParam1 mark the wInput and wOutput fields of MCI_WAVE_SET_PARMS as valid.
        /// </summary>
        public const uint MCI_SET = 0x080D;
        public const uint MCI_WAVE_INPUT = 0x00400000;
        public const uint MCI_WAVE_OUTPUT = 0x00800000;

        [StructLayout(LayoutKind.Sequential)]
        public struct MCI_OPEN_PARMS
        {
            public IntPtr dwCallback;
            public uint wDeviceID;
            public string lpstrDeviceType;
            public string lpstrElementName;
            public string lpstrAlias;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MCI_RECORD_PARMS
        {
            public IntPtr dwCallback;
            public uint dwFrom;
            public uint dwTo;
        }

        /// <summary>
        /// The wReserved fields pad each ushort to four bytes, as the native block does. Dropping
        /// one would shift every later field, such as nSamplesPerSec, to the wrong offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MCI_WAVE_SET_PARMS
        {
            public IntPtr dwCallback;
            public uint dwTimeFormat;
            public uint dwAudio;
            public uint wInput;
            public uint wOutput;
            public ushort wFormatTag;
            public ushort wReserved2;
            public ushort nChannels;
            public ushort wReserved3;
            public uint nSamplesPerSec;
            public uint nAvgBytesPerSec;
            public ushort nBlockAlign;
            public ushort wReserved4;
            public ushort wBitsPerSample;
            public ushort wReserved5;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct WAVEOUTCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public uint dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
            public uint dwSupport;
        }

        /// <summary>
        /// Has no dwSupport field, unlike WAVEOUTCAPS, so the two sizes differ and the cb argument
        /// must be computed for the matching type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct WAVEINCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public uint dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
        }

        /// <summary>
        /// Returns zero on success, or an MCI error code that mciGetErrorString turns into text.
        /// The StringBuilder needs a capacity of at least uReturnLength. With BestFitMapping off,
        /// characters that have no ANSI form are not mapped to look-alikes.
        /// </summary>
        [DllImport(Winmm, EntryPoint = "mciSendStringA", CharSet = CharSet.Ansi, BestFitMapping = false)]
        public static extern uint mciSendString(string lpstrCommand, StringBuilder lpstrReturnString, int uReturnLength, IntPtr hwndCallback);

        [DllImport(Winmm, EntryPoint = "mciSendCommandA")]
        public static extern uint mciSendCommand(uint mciId, uint uMsg, uint dwParam1, IntPtr dwParam2);

        [DllImport(Winmm, EntryPoint = "mciGetErrorStringA", CharSet = CharSet.Ansi, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool mciGetErrorString(uint fdwError, StringBuilder lpszErrorText, uint cchErrorText);

        /// <summary>
        /// A count of n means device ids 0 to n-1 are valid for the GetDevCaps calls. For example,
        /// a count of 2 allows ids 0 and 1, and a count of 0 leaves no device to query.
        /// </summary>
        [DllImport(Winmm)]
        public static extern uint waveInGetNumDevs();

        [DllImport(Winmm)]
        public static extern uint waveOutGetNumDevs();

        [DllImport(Winmm, EntryPoint = "waveInGetDevCapsA", CharSet = CharSet.Ansi)]
        public static extern uint waveInGetDevCaps(int uDeviceID, ref WAVEINCAPS pwic, int cbwic);

        [DllImport(Winmm, EntryPoint = "waveOutGetDevCapsA", CharSet = CharSet.Ansi)]
        public static extern uint waveOutGetDevCaps(int uDeviceID, ref WAVEOUTCAPS pwoc, int cbwoc);
    }
}
