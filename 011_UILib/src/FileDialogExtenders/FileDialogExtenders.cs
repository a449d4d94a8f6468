/*
 * Declares the numeric constants used around an extended Windows common file dialog: where an
 * add-on window is placed, messages sent to the dialog, notifications it reports, IDs of its child
 * controls, button style bits and child-from-point flags. Only AddonWindowLocation is public and
 * the rest are internal. The Windows enums have meaning only where their values match the native
 * dialog and window codes they are compared with or sent as.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FileDialogExtenders
{
    #region  Enums
    public enum AddonWindowLocation
    {
        BottomRight,
        Right,
        Bottom
    }
    #endregion

    #region  Windows Enums
    enum DefaultViewType
    {
        Icons = 28713,
        List = 28715,
        Details = 28716,
        Thumbnails = 28717,
        Tiles = 28718
    }
    /// <summary>
    /// Messages count upward from CDM_FIRST, so CDM_HIDECONTROL is 1124 + 5 = 1129.
    /// </summary>
    enum DialogChangeProperties : uint
    {
        CDM_FIRST = 1124,
        CDM_GETSPEC = CDM_FIRST + 0x0000,
        CDM_GETFILEPATH = CDM_FIRST + 0x0001,
        CDM_GETFOLDERPATH = CDM_FIRST + 0x0002,
        CDM_GETFOLDERIDLIST = CDM_FIRST + 0x0003,
        CDM_SETCONTROLTEXT = CDM_FIRST + 0x0004,
        CDM_HIDECONTROL = CDM_FIRST + 0x0005,
        CDM_SETDEFEXT = CDM_FIRST + 0x0006
    }
    enum DialogChangeStatus : uint
    {
        /// <summary>
        /// Notifications count downward from CDN_FIRST, so CDN_FILEOK is 0xFFFFFDA7 - 5 =
        /// 0xFFFFFDA2; the uint base type lets these high values fit.
        /// </summary>
        CDN_FIRST = 0xFFFFFDA7,
        CDN_INITDONE = CDN_FIRST - 0x0000,
        CDN_SELCHANGE = CDN_FIRST - 0x0001,
        CDN_FOLDERCHANGE = CDN_FIRST - 0x0002,
        CDN_SHAREVIOLATION = CDN_FIRST - 0x0003,
        CDN_HELP = CDN_FIRST - 0x0004,
        CDN_FILEOK = CDN_FIRST - 0x0005,
        CDN_TYPECHANGE = CDN_FIRST - 0x0006,
        CDN_INCLUDEITEM = CDN_FIRST - 0x0007
    }
    enum ControlsId
    {
        //Here's the breakdown on comdlg32.dll's standard navigator:
        //DialogBox   Controls
        //Open, Save   
        //1040  Open as read-only (Open)
        //1088  Grouping (Save)
        //1089  File type Label
        //1090  File name Label
        //1091  Look In Label
        //1121   
        //1136    File type
        //1137  File or folder
        //1148  File name
        //1184  Icons
        //  Help 1038

        ButtonOk = 1,
        ButtonCancel = 2,
        ButtonHelp = 1038,
        GroupFolder = 1088,
        LabelFileType = 1089,
        LabelFileName = 1090,
        LabelLookIn = 1091,
        DefaultView = 1121,
        LeftToolBar = 1184,
        ComboFileName = 1148,
        ComboFileType = 1136,
        ComboFolder = 1137,
        CheckBoxReadOnly = 1040
    }
    enum ButtonStyle : uint
    {
        // Original button styles
        BS_PUSHBUTTON = 0x00000000,
        BS_DEFPUSHBUTTON = 0x00000001,
        BS_CHECKBOX = 0x00000002,
        BS_AUTOCHECKBOX = 0x00000003,
        BS_RADIOBUTTON = 0x00000004,
        BS_3STATE = 0x00000005,
        BS_AUTO3STATE = 0x00000006,
        BS_GROUPBOX = 0x00000007,
        BS_USERBUTTON = 0x00000008,
        BS_AUTORADIOBUTTON = 0x00000009,
        BS_PUSHBOX = 0x0000000A,
        BS_OWNERDRAW = 0x0000000B,
        /// <summary>
        /// Masks the low four bits, which hold one button kind (0 to 0xB) rather than independent
        /// flags, so a kind is found by comparing style &amp; BS_TYPEMASK for equality.
        /// </summary>
        BS_TYPEMASK = 0x0000000F,
        BS_LEFTTEXT = 0x00000020,
        /// <summary>
        /// Zero, like BS_PUSHBUTTON, so it can never be detected with a bit test.
        /// </summary>
        BS_TEXT = 0x00000000,
        BS_ICON = 0x00000040,
        BS_BITMAP = 0x00000080,
        BS_LEFT = 0x00000100,
        BS_RIGHT = 0x00000200,
        /// <summary>
        /// Equals BS_LEFT | BS_RIGHT (0x100 | 0x200), so an AND test for BS_LEFT is also true for
        /// centred text; BS_VCENTER likewise combines BS_TOP and BS_BOTTOM.
        /// </summary>
        BS_CENTER = 0x00000300,
        BS_TOP = 0x00000400,
        BS_BOTTOM = 0x00000800,
        BS_VCENTER = 0x00000C00,
        BS_PUSHLIKE = 0x00001000,
        BS_MULTILINE = 0x00002000,
        BS_NOTIFY = 0x00004000,
        BS_FLAT = 0x00008000,
        /// <summary>
        /// Same bit as BS_LEFTTEXT, 0x20.
        /// </summary>
        BS_RIGHTBUTTON = BS_LEFTTEXT,
    }

    /// <summary>
    /// Single-bit values meant to be combined: CWP_SKIPINVISIBLE | CWP_SKIPDISABLED is 3, and None
    /// skips nothing.
    /// </summary>
    [Flags]
    enum ChildFromPointFlags
    {
        None = 0,
        CWP_SKIPINVISIBLE = 1,
        CWP_SKIPDISABLED = 2,
        CWP_SKIPTRANSPARENT = 4,
    }
    #endregion
}
