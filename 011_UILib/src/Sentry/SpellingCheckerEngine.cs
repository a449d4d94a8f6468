using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Sentry
{
    /// <summary> 
    /// This class wraps the native C++ functions in the core spell engine library.
    /// You can use this class of static functions directly in your C# code to perform
    /// spell checking and to manage the spelling lexicon files. However a better approach 
    /// would be to wrap this in a higher level class and use that in preference to this class.
    /// The reason being is the sometimes complex pinning and dll callback mechanisms
    /// which are never intuitive or easy to get correctly. See ControlSpellChecker for an
    /// example higher level class.
    /// </summary>
    public partial class SpellingCheckerEngine
    {
        #region Declared values
        // values for the options parameter in the SSCE_CheckCtrlBackground function
        public enum backgroundOptions
        {
            /// <summary>
            /// These are bit flags and can be combined with a bitwise OR. Each value occupies its
            /// own bit.
            /// </summary>
            MARK_COLOR = 0x0001,
            MARK_BOLD = 0x0002,
            MARK_ITALICS = 0x0004,
            MARK_UNDERLINE = 0x0008,
            CONTEXT_MENU = 0x0010,
            CHECK_ALL = 0x0020,	// check all text even if the already checked flag is set
            MARK_STRIKETHROUGH = 0x0040
        };

        // available character sets
        public enum charSets
        {
            LATIN1     = 1,	// ISO 8859-1 (default)
            UNICODE    = 2	// Unicode used for Asian languages (unsupported)
        };

        // available languages (NOTE: only a few of these may be available, depending
        // on which lexicon binary files you have installed in the main lexicon path folder)
        public enum languages
        {
            /// <summary>
            /// Each language id packs two ASCII letters into one int: the first in the high byte,
            /// the second in the low byte. Example: ('a' &lt;&lt; 8) | 'm' = 0x616D = 24941.
            /// </summary>
            AFRIKAANS		= ('a' << 8) | 'f',
            AMER_ENGLISH	= ('a' << 8) | 'm',	// American	English.
            ARABIC		    = ('a' << 8) | 'r',
            BYELORUSSIAN    = ('b' << 8) | 'e',
            BULGARIAN       = ('b' << 8) | 'g',
            BRIT_ENGLISH    = ('b' << 8) | 'r',	// British English	any british	written	english
            CANADIAN_ENGLISH= ('c' << 8) | 'a',	// written English used in	Canada
            CZECH           = ('c' << 8) | 's',
            DANISH          = ('d' << 8) | 'a',
            DUTCH           = ('d' << 8) | 'u',
            GREEK           = ('e' << 8) | 'l',
            ESPERANTO       = ('e' << 8) | 'o',
            ESTONIAN        = ('e' << 8) | 't',
            BASQUE          = ('e' << 8) | 'u',
            FINNISH         = ('f' << 8) | 'i',
            FAROESE         = ('f' << 8) | 'o',
            FRENCH          = ('f' << 8) | 'r',
            GERMAN          = ('g' << 8) | 'e',
            GERMAN_NEW      = ('g' << 8) | 'n',	// German. New	orthography
            GERMAN_OLD      = ('g' << 8) | 'o',	// German. Old	orthography
            CROATIAN        = ('h' << 8) | 'r',
            HUNGARIAN       = ('h' << 8) | 'u',
            ICELANDIC       = ('i' << 8) | 's',
            ITALIAN         = ('i' << 8) | 't',
            HEBREW          = ('i' << 8) | 'w',
            YIDDISH         = ('j' << 8) | 'i',
            GREENLANDIC     = ('k' << 8) | 'l',
            LITHUANIAN      = ('l' << 8) | 't',
            LATVIAN         = ('l' << 8) | 'v',
            MACEDONIAN      = ('m' << 8) | 'k',
            MALTESE         = ('m' << 8) | 't',
            NORWEGIAN_BOKMAL= ('n' << 8) | 'b',	// Norwegian Bokmaal	or	Bokm{aa}l
            NORWEGIAN_NYNORSK=('n' << 8) | 'n',	// Norwegian Nynorsk
            PORTUGUESE_BRAZIL=('p' << 8) | 'b',	// portuguese written in Brazil
            POLISH          = ('p' << 8) | 'l',
            PORTUGUESE_IBERIAN=('p' << 8) | 'o',	// same as PortugueseStandard and Portuguese	Portugal or other countries on the Iberian Peninsula
            ROMANIC         = ('r' << 8) | 'm',	// Romansch
            ROMANIAN        = ('r' << 8) | 'o',
            RUSSIAN         = ('r' << 8) | 'u',
            CATALAN         = ('s' << 8) | 'c',	// Catalan	Spanish	dialect	used in Catalonia (Barcelona)
            SWAHILI         = ('s' << 8) | 'i',
            SLOVAK          = ('s' << 8) | 'k',
            SLOVENIAN       = ('s' << 8) | 'l',
            SPANISH         = ('s' << 8) | 'p',	// Spanish	Castillian Spanish
            ALBANIAN        = ('s' << 8) | 'q',
            SERBIAN         = ('s' << 8) | 'r',
            SWEDISH         = ('s' << 8) | 'w',
            TURKISH         = ('t' << 8) | 'u',	// Turkish	Modern Turkish
            UKRAINIAN       = ('u' << 8) | 'k',
            ANY             = ('x' << 8) | 'x',		// a mixed language lexicon
        };

        // available actions that can be performed when adding words to the lexicon using teh SSCE_AddToLex function
        public enum lexActions 
        {
            /// <summary>
            /// Each action is a single ASCII character code, passed to SSCE_AddToLex as a short.
            /// Example: 'a' = 97.
            /// </summary>
            AUTO_CHANGE                     = 'a',	// [identifySession.oAutoChangeList] lists contains a list of common misspellings with one true spelling. This is the default action.
            /// <summary>
            /// Upper- and lower-case letters select different actions, so 'A' (65) and 'a' (97)
            /// must not be mixed up.
            /// </summary>
            AUTO_CHANGE_PRESERVE_CASE       = 'A',	// Same as AutoChange, but alters the case of the replacement to the case of the misspelled word. For example "Teh" is replaced with "The". "teh" is replaced "the". "TEH" is replaced with "THE".
            CONDITIONAL_CHANGE              = 'c',	// [identifySession.oConditionalChangeList] list contains a list of common misspellings that may have multiple standard spellings. When a misspelling is automatically corrected the user is prompted to confirm the spelling is acceptable in the context it is used.
            CONDITIONAL_CHANGE_PRESERVE_CASE= 'C',	// Same as ConditionalChange, but alters the case of the replacement to the case of the misspelled word. For example "Cian" is replaced with "Cain" or "Cian". "cian" is replaced with "cain" or "cian". "CIAN" is replaced with "CAIN" or "CIAN".
            EXCLUDE	                        = 'e',	// [identifySession.oError] list contains offensive or inappropriate language not to be used. No correction is attempted but the user is warned.
            IGNORE                          = 'i',	// [identifySession.oNoError] list containss acceptable words that should not be corrected when encountered.
        };

        // the two lexicon formats: compressed and text
        public enum lexFormats
        {
            COMPRESSED  = 0,
            TEXT        = 1
        };

        /// value for the options parameter in the SSCE_SetOption function 
        public enum options
        {
            /// <summary>
            /// Each option is a single bit in a uint. GetOption and SetOption take one of these
            /// values as opt.
            /// </summary>
            IGNORE_CAPPED_WORD          = 0x00001,
            IGNORE_MIXED_CASE           = 0x00002,
            IGNORE_MIXED_DIGITS         = 0x00004,
            IGNORE_ALL_CAPS_WORD        = 0x00008,
            REPORT_UNCAPPED             = 0x00010,
            REPORT_MIXED_CASE           = 0x00020,
            REPORT_MIXED_DIGITS         = 0x00040,
            REPORT_SPELLING             = 0x00080,	// set this option to control whether spelling errors are reported
            REPORT_DOUBLED_WORD         = 0x00100,
            CASE_SENSITIVE              = 0x00200,
            SPLIT_HYPHENATED_WORDS      = 0x00400,
            SPLIT_CONTRACTED_WORDS      = 0x00800,
            SPLIT_WORDS                 = 0x01000,
            SUGGEST_SPLIT_WORDS         = 0x02000,
            SUGGEST_PHONETIC            = 0x04000,
            SUGGEST_TYPOGRAPHICAL       = 0x08000,
            STRIP_POSSESSIVES           = 0x10000,
            IGNORE_NON_ALPHA_WORD       = 0x20000,
            IGNORE_DOMAIN_NAME          = 0x40000,
            ALLOW_ACCENTED_CAPS         = 0x80000,	// Only relevant if oCaseSensitive option is set. This option controls whether words with accented capitals are allowed. For example RÄSUMÉ would be allowed as a correct spelling if this option and oCaseSensitive are set, otherwise it would be reported as an oCaseError.
            /// <summary>
            /// This value is 0x200000, so the flags after it continue from that bit upwards.
            /// </summary>
            IGNORE_HTML_MARKUPS         = 0x200000,
            BACKUP_LEX                  = 0x400000,
            INCLUDE_AMPERSAND           = 0x800000,
            INCLUDE_SLASH               = 0x1000000
        };

        // return values from various functions, and values returned in the identifySession field of the SSCEidentifyType struct
        public const int
            MAX_WORD_LEN   = 80,
            MAX_WORD_SZ    = 81,	// MAX_WORD_LEN + 1
            MAX_SUGGEST_DEPTH = 100,
            BAD_SESSION_ID_ERR   = -2, // supplied session ID is invalid
            WORD_NOT_FOUND_ERR   = -3, // word was not found in the lexicon
            FILE_NOT_FOUND_ERR   = -4, // manifest or lexicon file was not found
            UNKNOWN_ACTION_ERR   = -6, // invalid value for the action parameter in SSCE_AddToLex()
            BAD_LEXICON_ID_ERR   = -7, // invalid value for the lexId parameter in SSCE_AddToLex(), SSCE_ClearLex(), SSCE_CompressLexFile(), sSCE_DelFromLex(), SSCE_FindLexWord(), SSCE_GetLex(), SSCE_GetLexInfo(), SSCE_SyncLex()
            BUFFER_TOO_SMALL_ERR = -8, // buffer is not large enough
            READ_ONLY_LEXICON_ERR= -9, // a read-only lexicon was specified
            OUT_OF_MEMORY_ERR    = -12,// the function failed to allocate memory
            UNSUPPORTED_ACTION_ERR=-13,// the requested action is unsupported
            LEXICON_EXISTS_ERR   = -14,// the specified lexicon file exists already
            BAD_BLOCK_ID_ERR     = -16,// the block id is unissued, invalid, or has been closed
            CANCEL_ERR           = -17,// the user pressed the cancel button when prompted
            INVALID_WORD_ERR     = -19,// the word cannot be added to the run-time lexicon
            WORD_OUT_OF_SEQUENCE_ERR=-20,// the specified word came before or after the word at the cursor
            FILE_READ_ERR        = -22,// a file read error occurred
            FILE_WRITE_ERR       = -23,// a file write error occurred (e.g. disk full)
            FILE_OPEN_ERR        = -24,// the specified file could not be opened
            BUSY_ERR             = -25,// the calculation failed because it was busy with another task
            UNKNOWN_LEX_FORMAT_ERR=-26;// the lexicon format is unrecognized or unsupported
        /// <summary>
        /// These result codes are bit values and non-negative, which keeps them apart from the
        /// negative error codes above.
        /// </summary>
        public const short
            OK_RSLT              = 0x00,	// no error
            MISSPELLED_WORD_RSLT = 0x01,
            AUTO_CHANGE_WORD_RSLT= 0x02,
            CONDITIONALLY_CHANGE_WORD_RSLT= 0x04,
            UNCAPPED_WORD_RSLT   = 0x08,
            MIXED_CASE_WORD_RSLT = 0x10,
            MIXED_DIGITS_WORD_RSLT=0x20,
            END_OF_BLOCK_RSLT    = 0x40,
            END_OF_TEXT_RSLT     = 0x40,
            DOUBLED_WORD_RSLT    = 0x80;
        #endregion

        #region Spell checker interface methods and DLL API

        // Declarations of the native C++ functions from the core spell engine library
        // for these C# functions to wrap.
        #region C# Declarations for native C++ DLL API

        [DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_AddToLex(short sid, short lexId, [MarshalAs(UnmanagedType.LPStr)] string word, short action, [MarshalAs(UnmanagedType.LPStr)] string otherWord);
		/// <summary>
		/// This import sets no CharSet. The string buffers are still marshalled as single-byte text
		/// through their explicit LPStr attributes.
		/// </summary>
		[DllImport("ssce5532.dll")]
		private static extern short SSCE_CheckBlock(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder errWord, short errWordSz, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CheckString(short sid, [MarshalAs(UnmanagedType.LPStr)] string str, ref int cursor, [MarshalAs(UnmanagedType.LPStr)] StringBuilder errWord, short errWordSz, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CheckWord(short sid, [MarshalAs(UnmanagedType.LPStr)] string word, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_ClearLex(short sid, short lexId);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CloseBlock(short sid, short blkId);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CloseLex(short sid, short lexId);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CloseSession(short sid);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_CompressLexAbort(short sid);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CompressLexEnd(short sid);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CompressLexFile(short sid, [MarshalAs(UnmanagedType.LPStr)] string fileName, ref uint errLine);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CompressLexInit(short sid, [MarshalAs(UnmanagedType.LPStr)] string lexFileName, [MarshalAs(UnmanagedType.LPStr)] string suffixFileName, short langId, ref uint errLine);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_CountStringWords(short sid, [MarshalAs(UnmanagedType.LPStr)] string str);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CreateLex(short sid, [MarshalAs(UnmanagedType.LPStr)] string fileName, short lang);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_DelBlockText(short sid, short blkId, int numChars);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_DelBlockWord(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder delText, short delTextSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_DelFromLex(short sid, short lexId, [MarshalAs(UnmanagedType.LPStr)] string word);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_DelStringText(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int cursor, int numChars);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_DelStringWord(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int cursor, [MarshalAs(UnmanagedType.LPStr)] StringBuilder delText, int delTextSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_FindLexWord(short sid, short lexId, [MarshalAs(UnmanagedType.LPStr)] string word, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_GetBlock(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder block, int blkSz);
		[DllImport("ssce5532.dll")]
		private static extern short SSCE_GetBlockInfo(short sid, short blkId, out int blkLen, out int blkSz, out int curPos, out int wordCount);
		[DllImport("ssce5532.dll")]
		private static extern short SSCE_GetBlockWord(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder word, short wordSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_GetCharSet();
		/// <summary>
		/// lexBfr is passed as a plain byte array. The engine writes words into it as
		/// zero-terminated single-byte strings, which GetLex then splits.
		/// </summary>
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_GetLex(short sid, short lexId, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] lexBfr, int lexBfrSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_GetLexInfo(short sid, short lexId, out int size, out short format, out short lang);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern uint SSCE_GetOption(short sid, uint opt);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_GetStringWord(short sid, [MarshalAs(UnmanagedType.LPStr)] string str, int cursor, [MarshalAs(UnmanagedType.LPStr)] StringBuilder word, short wordSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_InsertBlockText(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] string text);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_InsertStringText(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strSz, int cursor, [MarshalAs(UnmanagedType.LPStr)] string text);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_NextBlockWord(short sid, short blkId);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_OpenBlock(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder block, int blkLen, int blkSz, short copyBlock);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_OpenLex(short sid, [MarshalAs(UnmanagedType.LPStr)] string fileName, int memBudget);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_OpenSession();
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_ReplaceBlockWord(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] string word);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_ReplaceStringWord(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strSz, int cursor, [MarshalAs(UnmanagedType.LPStr)] string word);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetBlockCursor(short sid, short blkId, int cursor);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_SetCharSet(int charSet);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_SetDebugFile([MarshalAs(UnmanagedType.LPStr)] string debugFile);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern uint SSCE_SetOption(short sid, uint opt, uint val);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_Suggest(short sid, [MarshalAs(UnmanagedType.LPStr)] string word, short depth, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] suggBfr, int suggBfrSz, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] short[] scores, short scoreSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_SyncLex(short sid, short lexId);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_Version([MarshalAs(UnmanagedType.LPStr)] StringBuilder version, ushort versionSz);

		/// <summary>
		/// Block and size are passed separately, so the engine may write corrected text back into
		/// the caller's StringBuilder up to blkSz.
		/// </summary>
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_CheckBlockDlg(IntPtr parent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder block, int blkLen, int blkSz, short showContext);
		[DllImport("ssce5532.dll")]
		private static extern int SSCE_CheckBlockDlgTmplt(IntPtr parent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder block, int blkLen, int blkSz, short showContext, IntPtr clientInst, [MarshalAs(UnmanagedType.LPStr)] string spellDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string lexDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string optDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string newLexDlgTmpltName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CheckCtrlBackground(IntPtr ctrlWin, uint options, uint markColor);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_CheckCtrlBackgroundClear(IntPtr ctrlWin, uint options, uint markColor);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_CheckCtrlBackgroundMenu(IntPtr ctrlWin, int x, int y, uint options, uint markColor);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_CheckCtrlBackgroundNotify(IntPtr ctrlWin, uint options, uint markColor);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern int SSCE_CheckCtrlBackgroundRecheckAll(IntPtr ctrlWin, uint options, uint markColor);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CheckCtrlDlg(IntPtr parent, IntPtr ctrlWin, short selTextOnly);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_CheckCtrlDlgTmplt(IntPtr parent, IntPtr ctrlWin, short selTextOnly, IntPtr clientInst, [MarshalAs(UnmanagedType.LPStr)] string spellDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string lexDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string optDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string newLexDlgTmpltName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_EditLexDlg(IntPtr parent);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_EditLexDlgTmplt(IntPtr parent, IntPtr hInst, [MarshalAs(UnmanagedType.LPStr)] string dlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string newLexDlgTmptName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_GetAutoCorrect();
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetHelpFile([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileName, ushort fileNameSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetIniFile([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileName, ushort fileNameSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_GetLexId([MarshalAs(UnmanagedType.LPStr)] string lexFileName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetMainLexFiles([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileList, ushort fileListSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetMainLexPath([MarshalAs(UnmanagedType.LPStr)] StringBuilder path, ushort pathSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_GetMinSuggestDepth();
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetRegTreeName([MarshalAs(UnmanagedType.LPStr)] StringBuilder regTreeName, ushort regTreeNameSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetSelUserLexFile([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileName, ushort fileNameSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_GetSid();
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetStatistics(ref uint wordsChecked, ref uint wordsChanged, ref uint errorsDetected);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetStringTableName([MarshalAs(UnmanagedType.LPStr)] StringBuilder tableName, ushort tableNameSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetUserLexFiles([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileList, ushort fileListSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_GetUserLexPath([MarshalAs(UnmanagedType.LPStr)] StringBuilder path, ushort pathSz);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_OptionsDlg(IntPtr parent);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_OptionsDlgTmplt(IntPtr parent, IntPtr hInst, [MarshalAs(UnmanagedType.LPStr)] string tmpltName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_ResetLex();
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetAutoCorrect(short ac);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern void SSCE_SetDialogOrigin(short x, short y);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetHelpFile([MarshalAs(UnmanagedType.LPStr)] string helpFile);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetIniFile([MarshalAs(UnmanagedType.LPStr)] string iniFile);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetKey(int key);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetMainLexFiles([MarshalAs(UnmanagedType.LPStr)] string fileList);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetMainLexPath([MarshalAs(UnmanagedType.LPStr)] string path);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetMinSuggestDepth(short depth);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetRegTreeName([MarshalAs(UnmanagedType.LPStr)] string regTreeName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetSelUserLexFile([MarshalAs(UnmanagedType.LPStr)] string fileName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetStringTableName([MarshalAs(UnmanagedType.LPStr)] string tableName);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetUserLexFiles([MarshalAs(UnmanagedType.LPStr)] string fileList);
		[DllImport("ssce5532.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		private static extern short SSCE_SetUserLexPath([MarshalAs(UnmanagedType.LPStr)] string path);
		#endregion
		#region C# wrappers around DLL API 
		/// <summary> 
		/// Add a new word to the run-time lexicon. Please note that no safety checks are implemented
		/// to prevent you from performing unsafe operations on a lexicon.  For example you could
		/// clear a lexicon (i.e. reset to a completely empty state), then try to use it to identify
		/// a document. In this case it would find nothing wrong with the document! In normal use
		/// you would not wish to delete the only main lexicon file. Normal use of this function 
		/// concerns adding words and correcting the spelling/usage of words in a lexicon prior to
		/// proof-reading a document. Normally the changes introduced at the proof-reading stage
		/// are done with mSpell.dll's CheckBlock, or CheckString function. 
		/// </summary>
		/// <param name="sid">sid is the session ID returned by SSCE_OpenSession.</param>
		/// <param name="lexId">lexId is the lexicon ID returned by SSCE_OpenLex.</param>
		/// <param name="word">word is the word being added to the lexicon.</param>
		/// <param name="action">action defines action to occur should the specified word be misspelled. 
		/// action is one of the lexActions enum values.</param>
		/// <param name="otherWord">otherWord has different meaning depending on the action chosen. 
		/// For the oConditionalChange, oChangePreserveCase or oConditionalChangePreserveCase actions otherWord
		/// specifies the desired replacement for word. For example if "teh" was not to be used in
		/// a particular document, you would add this along with the desired replacement "the" and 
		/// the action cChangePreserveCase. Then for example "Teh" is replaced with "The"; "teh" 
		/// is replaced "the"; "TEH" is replaced with "THE". For other actions, otherWord is ignored and can be empty.</param>
		/// <returns></returns>
		public static short AddToLex(short sid, short lexId, string word, lexActions action, string otherWord)
		{
            // The enum's character code is narrowed to a short for the native call; every
            // lexActions value fits in one byte.
            return SSCE_AddToLex(sid, lexId, word, (short)action, otherWord);
		}


        /// <summary> 
        /// Check the spelling of a text block. The function checks the word 
        /// at the block's current cursor position. Use SSCE_SetBlockCursor to position the 
        /// cursor at the start of the text block, and SSCE_NextBlockWord to skip to the
        /// next word in the text block. Keep calling CheckBlock until it returns oEndOfBlock.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The specified block must previously have been opened by 
        /// calling SSCE_OpenBlock</param>
        /// <param name="errWord">errWord is a buffer that is set to the misspelled word. 
        /// Not used if the function returns oOK, oAutoChangeWord, oConditionallyChangeWord, 
        /// oUncappedWord, oMixedCaseWord, oMixedDigitsWord or oEndOfBlock.</param>
        /// <param name="otherWord">otherWord is a buffer that has different meaning depending
        /// on the value returned. Here it is used as a buffer into which the native C++
        /// DLL stores the replacement spelling if return value is AUTO_CHANGE_WORD_RSLT or 
        /// CONDITIONALLY_CHANGE_WORD_RSLT.</param>
        /// <returns>
        /// Return value is one of the ssceIdentifyResults enums, MISSPELLED_WORD_RSLT,
        /// AUTO_CHANGE_WORD_RSLT, CONDITIONALLY_CHANGE_WORD_RSLT, UNCAPPED_WORD_RSLT,
        /// MIXED_CASE_WORD_RSLT, MIXED_DIGITS_WORD_RSLT, END_OF_BLOCK_RSLT or a negative return code.
        /// See SpellCheckerEngineDefines.h and SpellingCheckerEngine.cs
        /// </returns>
        public static short CheckBlock(short sid, short blkId, ref StringBuilder errWord, ref StringBuilder otherWord)
		{
            // Every word buffer is grown to at least MAX_WORD_SZ (80 chars plus terminator), so
            // the longest word the engine handles fits. A larger existing capacity is kept and
            // passed through.
            errWord.EnsureCapacity(MAX_WORD_SZ);
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            // Capacities are cast to short for the native signature. A StringBuilder whose
            // capacity exceeds 32767 would be passed with a wrapped size.
            return SSCE_CheckBlock(sid, blkId, errWord, (short)errWord.Capacity, otherWord, (short)otherWord.Capacity);
        }


        /// <summary> 
        /// Check the spelling of a text string starting at the current position
        /// of the cursor argument. Since SSCE_CheckString is intended for use with a text
        /// string, it skips over non-spelled "words" such as symbols, numbers, initials, acronyms, etc.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The string to check the spelling of.</param>
        /// <param name="cursor">cursor is an input/output parameter and applies when the function
        /// returns oMisspelledWord, oAutoChangeWord, oConditionallyChangeWord, oUncappedWord, 
        /// oMixedCaseWord or oDoubledWord. Upon input, cursor is the starting point for the 
        /// spell checking operation. Upon return, cursor is set to the end of the string if 
        /// the function returns oMisspelledWord, the end of the automatically changed word 
        /// if oAutoChangeWord is returned, the end of the conditionally changed word if 
        /// oConditionalChangeWord is returned, the end of the uncapped word if oUncappedWord 
        /// is returned, the end of the mixed case word if oMixedCaseWord is returned or the 
        /// end of the doubled word if oDoubledWord is returned.</param>
        /// <param name="errWord">errWord is an output parameter and applies when the function
        /// returns oMisspelledWord, oUncappedWord, oMixedCaseWord, or oDoubledWord. In these 
        /// cases, errWord is set to the error word.</param>
        /// <param name="otherWord">otherWord is an output parameter and applies when the function
        /// returns oAutoChangeWord or oConditionalChangeWord. In this case otherWord is set 
        /// to the auto-corrected word.</param>
        /// <returns>
        ///	The function returns one of the identifyResults enums. The following values apply 
        ///	to oSSCE_CheckString: oOK no error, oMisspelledWord, oAutoChangeWord, oMixedCaseWord, 
        /// oDoubledWord or oConditionallyChangeWord.
        /// </returns>
        public static short CheckString(short sid, string str, ref int cursor, ref StringBuilder errWord, ref StringBuilder otherWord)
        {
            errWord.EnsureCapacity(MAX_WORD_SZ);
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            // cursor is passed by reference, so the engine's updated position comes back to the
            // caller. Calling again with that cursor continues the check after the reported word.
            return SSCE_CheckString(sid, str, ref cursor, errWord, (short)errWord.Capacity, otherWord, (short)otherWord.Capacity);
        }

        /// <summary> 
        /// Check the spelling of a word. 
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="word">The string containing the word to check the spelling of.</param>
        /// <param name="otherWord">An output parameter and applies when the function
        /// returns oAutoChangeWord or oConditionalChangeWord. In this case otherWord is set 
        /// to the auto-corrected word.</param>
        /// <returns>
        ///	The function returns one of the identifyResults enums.  The following values apply 
        ///	to CheckWord: oOK, oMisspelledWord, oAutoChangeWord, oMixedCaseWord or oConditionallyChangeWord.
        /// </returns>
        public static short CheckWord(short sid, string word, ref StringBuilder otherWord)
        {
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            // Only otherWord is sized here; word is passed in as an input string.
            return SSCE_CheckWord(sid, word, otherWord, (short)otherWord.Capacity);
        }

        /// <summary> 
        /// Deletes all words from a lexicon.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <returns> Function returns 0 if successful or a negative error code on failure.</returns>
        public static short ClearLex(short sid, short lexId)
		{
			return SSCE_ClearLex(sid, lexId);
		}

        /// <summary> 
        /// Closes a block that was previously opened by SSCE_OpenBlock.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The specified block must previously be opened by calling SSCE_OpenBlock.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CloseBlock(short sid, short blkId)
		{
			// The block id is not usable after this call.
			return SSCE_CloseBlock(sid, blkId);
		}
        /// <summary> 
        /// Closes the main lexicon file, saving any changes to disk and freeing any memory set aside by SSCE_OpenLex.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CloseLex(short sid, short lexId)
		{
			// Per the summary, closing saves changes to disk and frees the lexicon's memory; the
			// lexicon id is not usable afterwards.
			return SSCE_CloseLex(sid, lexId);
		}

        /// <summary> 
        /// Closes the session and frees memory that was allocated for the session.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CloseSession(short sid)
		{
			// The session id is not usable after this call.
			return SSCE_CloseSession(sid);
		}

        /// <summary> 
        /// Aborts the text to compressed conversion process.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
		public static void CompressLexAbort(short sid)
		{
			SSCE_CompressLexAbort(sid);
		}

        /// <summary> 
        /// Terminates the compression process and frees any temporary storage.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CompressLexEnd(short sid)
		{
			// Ends a compression begun with CompressLexInit. CompressLexAbort is the alternative
			// way out.
			return SSCE_CompressLexEnd(sid);
		}


        /// <summary> 
        /// Converts an uncompressed lexicon text file to a compressed lexicon. 
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="fileName">The filename of the source file that is to be converted.</param>
        /// <param name="errLine">The source file is presumed to be liberally laden with bugs
        /// such as letters A-Z appearing where they should be a-z. For that reason you need
        /// to be sprepared for the function to fail at one point or another. In the event of
        /// a failure the pErrLine parameter is set to the line number in the source file where
        /// the problem was encountered.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CompressLexFile(short sid, string fileName, ref uint errLine)
		{
			// errLine receives the line number in the source file where compression failed. It is
			// meaningful only on a negative return.
			return SSCE_CompressLexFile(sid, fileName, ref errLine);
		}

        /// <summary> 
        /// Initialize a session for converting an uncompressed lexicon to a compressed lexicon.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="langId">The language of the word to be added</param>
        /// <param name="suffixFileName">The suffix file to use when compressing the lexicon. The rules and
        /// compression encoded in the headers of this suffix file are used to generate common
        /// derived word variations (e.g. third person forms of regular verbs, plurals, etc.)</param>
        /// <param name="lexFileName">The name of the uncompressed lexicon file that will be converted.</param>
        /// <param name="errLine">The errLine parametermust be a pointer to an unsigned integer that will receive the line
        /// number where the file error was encountered. errLine is only set if the function returns oFileReadError,
        /// oFileHeaderError, oFileOpenError or oOutOfMemoryError.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CompressLexInit(short sid, string lexFileName, string suffixFileName, short langId, ref uint errLine)
		{
			// errLine is set only for some failures, so its value is meaningful only when this
			// returns an error.
			return SSCE_CompressLexInit(sid, lexFileName, suffixFileName, langId, ref errLine);
		}

        /// <summary> 
        /// Count the number of words in a string.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The string to count words in</param>
        /// <returns>Function returns the number of words in the specified string or a negative error code on failure.</returns>
        public static int CountStringWords(short sid, string str)
        {
            // Negative values are error codes, not counts.
            return SSCE_CountStringWords(sid, str);
        }

        /// <summary> 
        /// Create a new, empty lexicon file.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="fileName">The path and name of the lexicon file to create</param>
        /// <param name="lang">The language id of the created lexicon file.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short CreateLex(short sid, string fileName, short lang)
		{
			return SSCE_CreateLex(sid, fileName, lang);
		}


        /// <summary> 
        /// Deletes a specified number of characters from a text block.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block id returned by SSCE_OpenBlock.</param>
        /// <param name="numChars">numChars is the number of chars to delete (counting back from the 
        /// current cursor position). 
        /// If numChars is greater than the current cursor position, then all characters in the block 
        /// are deleted.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static short DelBlockText(short sid, short blkId, int numChars)
		{
			// numChars counts back from the cursor. A count larger than the cursor position
			// deletes everything in the block.
			return SSCE_DelBlockText(sid, blkId, numChars);
		}

        /// <summary> 
        /// Delete the word at the block's current position (cursor).
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block id returned by SSCE_OpenBlock.</param>
        /// <param name="delText">You must allocate and pass a delText buffer on input to accept the deleted text. 
        /// There is an upper limit on the number of bytes the caller can store in this buffer. Strings 
        /// longer than the specified limit are truncated. Set to at least MaxWordSz+3</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static int DelBlockWord(short sid, short blkId, ref StringBuilder delText)
		{
            // The delete buffer is sized to twice MAX_WORD_SZ (162). That is more than the
            // MAX_WORD_SZ + 3 asked for, leaving room for the word plus surrounding characters.
            delText.EnsureCapacity(MAX_WORD_SZ * 2);
            // The capacity is cast to short, as for the other word buffers.
            return SSCE_DelBlockWord(sid, blkId, delText, (short)delText.Capacity);
		}

        /// <summary> 
        /// Removes the specified word from a lexicon.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <param name="word">Word to remove from the lexicon. Note the word remove must be
        /// present on the exact aaccent and case. The lexicon is case sensitive.</param>
        /// <returns> The function returns 0 if successful or a negative error code on failure.</returns>
        public static short DelFromLex(short sid, short lexId, string word)
		{
			return SSCE_DelFromLex(sid, lexId, word);
		}

        /// <summary> 
        /// Deletes a specified number of characters from a text string.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The string to delete the characters from.</param>
        /// <param name="cursor">cursor is the position of the first char to be deleted.</param>
        /// <param name="numChars">numChars is the number of chars to delete. 
        /// If numChars is greater than the current cursor position, then all characters in the block 
        /// are deleted.</param>
        /// <returns> The function returns a negative error code if there was an error, otherwise it returns the new length of the string.</returns>
        public static int DelStringText(short sid, ref StringBuilder str,  int cursor, int numChars)
		{
			// str is modified in place by the engine. No capacity is ensured, since deleting never
			// lengthens the text.
			return SSCE_DelStringText(sid, str,  cursor, numChars);
		}

        /// <summary> 
        /// Deletes a specified word from a string.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The string to delete the word from.</param>
        /// <param name="cursor">cursor is the position of the char indicating the word to be deleted.</param>
        /// <param name="delText">You must allocate and pass a delText buffer on input to accept the deleted text. 
        /// There is an upper limit on the number of bytes the caller can store in this buffer. Strings 
        /// longer than the specified limit are truncated. Set to at least MaxWordSz+3</param>
        /// <returns>The function returns a negative error code if there was an error, otherwise it
        /// returns the new length of the string.</returns>
        public static int DelStringWord(short sid, ref StringBuilder str, int cursor, ref StringBuilder delText)
		{
            delText.EnsureCapacity(MAX_WORD_SZ * 2);
            // Unlike DelBlockWord, the size here is passed as int, matching the native signature.
            return SSCE_DelStringWord(sid, str, cursor, delText, delText.Capacity);
		}

        /// <summary> 
        /// Searches the lexicon for a given word.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <param name="word">Word to find in the lexicon. Does not have to exist as it only 
        /// specifies a starting point in the lexicon.</param>
        /// <param name="otherWord">A buffer into which the actual word found is returned. The actual word returned can be
        /// different form the word given to the function. For example: If the function is given "hellow" and 
        /// the lexicon contains hello, this function will return with errHasWord=hello and SpellingCheckerEngine.WORD_NOT_FOUND_ERR</param>
        /// <returns>The function returns 0 if the specified word was found in the lexicon, WORD_NOT_FOUND_ERR if the 
        /// specified word was not found in the lexicon, or a negative error code on failure.</returns>
        public static short FindLexWord(short sid, short lexId, string word, ref StringBuilder otherWord)
		{
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            // The found word is written to otherWord even when WORD_NOT_FOUND_ERR comes back,
            // since the search gives a starting point in the lexicon.
            return SSCE_FindLexWord(sid, lexId, word, otherWord, (short)otherWord.Capacity);
		}

        /// <summary> 
        /// Gets a copy of the block of text being checked.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block id that SSCE_CloseBlock returns when you call SSCE_OpenBlock.</param>
        /// <param name="block">The buffer into which the block data is written.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static int GetBlock(short sid, short blkId, ref StringBuilder block)
		{
			// Reads the current block length so the buffer can be sized to hold the whole block.
			// The return code of GetBlockInfo is not checked here.
			int blkLen, blkSz, curPos, wordCount;
			GetBlockInfo(sid, blkId, out blkLen, out blkSz, out curPos, out wordCount);
            // blkLen + 1 leaves room for the terminating zero. Example: a 120-char block needs a
            // capacity of at least 121.
            block.EnsureCapacity(blkLen + 1);
			// Capacity, not Length, is passed as the buffer size. EnsureCapacity only grows, so a
			// larger existing capacity is passed as it is.
			return SSCE_GetBlock(sid, blkId, block, block.Capacity);
		}

        /// <summary> 
        /// Returns information pertinent to a text block.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block id that SSCE_CloseBlock returns when you call SSCE_OpenBlock.</param>
        /// <param name="blkLen">The output parameter into which the length of the block is written.</param>
        /// <param name="blkSz">The output parameter into which the max size of the block is written.</param>
        /// <param name="curPos">The output parameter into which the current position of the block cursor is written.</param>
        /// <param name="wordCount">The output parameter into which the number of words in the block is written.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short GetBlockInfo(short sid, short blkId, out int blkLen, out int blkSz, out int curPos, out int wordCount)
		{
			// All four values come from the engine. GetBlock relies on blkLen to size its buffer.
			return SSCE_GetBlockInfo(sid, blkId, out blkLen, out blkSz, out curPos, out wordCount);
		}

        /// <summary> 
        /// Gets the word at the block's cursor position.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block id that SSCE_CloseBlock returns when you call SSCE_OpenBlock.</param>
        /// <param name="word">The buffer into which the word is written.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short GetBlockWord(short sid, short blkId, ref StringBuilder word)
		{
            word.EnsureCapacity(MAX_WORD_SZ);
            // The buffer is sized like the other word buffers to MAX_WORD_SZ.
            return SSCE_GetBlockWord(sid, blkId, word, (short)word.Capacity);
		}

        /// <summary> 
        /// Gets the active character set. Default is CharSetLatin1.
        /// </summary>
        /// <returns>The function returns an integer identifying the active character set.</returns>
        public static int GetCharSet()
		{
			return SSCE_GetCharSet();
		}

        /// <summary> 
        /// Returns an array of all the words in a lexicon. 
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <param name="words">The output array into which the words are written.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure. No words
        /// are returned for lexicons with empty vocabulary, e.g. suffix files.</returns>
        public static int GetLex(short sid, short lexId, out string[] words)
		{
			int size;
			short format, lang;
			// Only size is used from this call. The format and language values are read and then
			// discarded.
			GetLexInfo(sid, lexId, out size, out format, out lang);
            // One byte more than the reported lexicon size leaves room for a final zero after the
            // last word. The counting loop and bfrToStringArray both stop on that zero.
            byte[] lexBfr = new byte[size + 1];
            // The whole array length is passed as the buffer size, so the engine may write into
            // the extra byte as well.
            int ret = SSCE_GetLex(sid, lexId, lexBfr, lexBfr.Length);
			// Counts words by walking the same zero-terminated layout that bfrToStringArray later
			// converts. The array then has exactly as many slots as words, with no trailing ""
			// entries.
			int nWords = 0;
			int i = 0;
			// The outer test ends on an empty word (two zeros in a row) or at the buffer end. A
			// buffer that starts with zero, as for a lexicon with no words, gives nWords = 0.
			while ((i < lexBfr.Length) && (lexBfr[i] != 0))
			{
				while ((i < lexBfr.Length) && (lexBfr[i] != 0))
					i++;
				// Each word is counted once its terminator is reached. i++ then steps past that
				// zero to the next word's first byte. Example: "ab\0c\0\0" stops at index 5 with
				// nWords = 2.
				nWords++; 
				i++;
			}
			words = new string[nWords];
			bfrToStringArray(lexBfr, ref words);
			// The engine's return code is passed back unchanged. The words array is built even
			// when that code is negative, in which case it reflects whatever the buffer held.
			return ret;
		}

        /// <summary> 
        /// Returns current status of the specified lexicon. 
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <param name="size">The output parameter into which the max size of the lexicon is written.</param>
        /// <param name="format">The output parameter into which the lexicon format is written.</param>
        /// <param name="lang">The output parameter into which the lexicon language is written.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short GetLexInfo(short sid, short lexId, out int size, out short format, out short lang)
		{
			return SSCE_GetLexInfo(sid, lexId, out size, out format, out lang);
		}

        /// <summary> 
        /// Returns the value of the specified engine option.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="opt">Sets the engine's various options.see the options enum</param>
        /// <returns>The function returns non-zero if the specified option is set, otherwise it returns 0.</returns>
        public static uint GetOption(short sid, uint opt)
		{
			return SSCE_GetOption(sid, opt);
		}

        /// <summary> 
        /// Gets the first word in a string.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The string to get the first word from</param>
        /// <param name="cursor">The starting cursor location. Typically 0 when getting the first word in a string.</param>
        /// <param name="word">You must allocate and pass a word buffer on input to accept the retrieved word</param>
        /// <returns>The function returns the cursor position (i.e. the offset to the next character to process) of the
        /// end of the word on success, otherwise it returns a negative error code if  failure.
        /// The return value is meaningless if the function returns a value less than zero.
        /// The function returns a negative value if the string does not contain any words,
        /// in which case the buffer at pWord is left unchanged.</returns>
        public static int GetStringWord(short sid, string str, int cursor, ref StringBuilder word)
		{
            word.EnsureCapacity(MAX_WORD_SZ);
            // A non-negative return is the cursor after the word, which can be passed back in to
            // read the next word. A negative return leaves word unchanged.
            return SSCE_GetStringWord(sid, str, cursor, word, (short)word.Capacity);
		}

        /// <summary> 
        /// Inserts a specified text at block's cursor position.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The SID the client obtains when calling SSCE_OpenBlock.</param>
        /// <param name="text">The text to add to the block, it must be null terminated string.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short InsertBlockText(short sid, short blkId, string text)
		{
			return SSCE_InsertBlockText(sid, blkId, text);
		}

        /// <summary> 
        /// Inserts a specified text at  a specified cursor (character) position in a given string.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The SID the client obtains when calling SSCE_OpenString.</param>
        /// <param name="cursor">The position in the string in which the insert it to occur.</param>
        /// <param name="text">The null terminated text to insert.</param>
        /// <returns>The function returns the new length of the string, or a negative error code on failure.</returns>
        public static int InsertStringText(short sid, ref StringBuilder str, int cursor, string text)
		{
            // Grows str to hold its current text, the inserted text and a terminator. Example: a
            // 10-char string with 5 chars inserted needs a capacity of at least 16.
            str.EnsureCapacity(str.Length + text.Length + 1);
            // Capacity is passed as strSz, so the engine knows how far the string may grow.
            return SSCE_InsertStringText(sid, str, str.Capacity, cursor, text);
		}

        /// <summary> 
        /// Moves the block cursor to the next word in block, skipping unchecked symbols and numbers.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The SID the client obtains when calling SSCE_OpenBlock.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short NextBlockWord(short sid, short blkId)
		{
            // Repeated with CheckBlock until END_OF_BLOCK_RSLT comes back, this walks the block
            // word by word.
            return SSCE_NextBlockWord(sid, blkId);
		}

        /// <summary> 
        /// This functions opens a block of text.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="block">The null-terminated block of text.</param>
        /// <param name="blkLen">The length of the text block. Max number of chars is SSCE_MAX_BLOCK_LENGTH.</param>
        /// <param name="blkSz">The allocated size of the text buffer (max blkSz is szSpellBlock + 1).
        /// Text must exist in a buffer provided by the app.  </param>
        /// <param name="copyBlock">In most cases, 0 is appropriate value for copyBlock. The allowed values 
        /// are 0 or non-zero. If copyBlock is 0, the specified text must exist in a buffer provided by 
        /// the application and its contents do NOT get copied to the engine's internal buffer. Clients
        /// that avoid copying text blocks can realize a performance improvement, and this is particularly
        /// true for large text blocks. Here's the deal: pBlock points to the text and the function uses 
        /// this text directly without copying it to a temp buffer. When CheckBlock is called, the same 
        /// text block is checked; however, any corrections are made to the SPELLING_DATA buffer (NOT to 
        /// pBlock). If copyBlock is non-zero, the clint buffer pBlock points to is copied to a buffer 
        /// internal to teh engine, so then any error corrections are made to the buffer the client can
        /// get at by calling SSCE_GetBlock.
        /// </param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short OpenBlock(short sid, ref StringBuilder block, int blkLen, int blkSz, short copyBlock)
		{
            // The caller supplies blkLen and blkSz itself. blkSz should not exceed block.Capacity,
            // since the engine is told the buffer may be that large.
            return SSCE_OpenBlock(sid, block, blkLen, blkSz, copyBlock);
        }

        /// <summary> 
        /// This function load the named lexicon file into memory.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="fileName">The path and name of the lexicon file to open.</param>
        /// <param name="memBudget">memBudget is an advisory upper limit on the number of bytes of 
        /// memory you want allocated for lexicon use.Set to 0 for no limit.</param>
        /// <returns>The function returns a lexicon ID on success, or a negative code on failure.</returns>
        public static short OpenLex(short sid, string fileName, int memBudget)
		{
			return SSCE_OpenLex(sid, fileName, memBudget);
		}

        /// <summary> 
        /// This function must be called before using any other engine calls.The returned SID must be used in 
        /// subsequent engine calls. The SSCE_CloseSession must be called when you are done using the engine. 
        /// </summary>
        /// <returns>The function returns a session ID on success, or a negative code on failure.</returns>
        public static short OpenSession()
		{
			// A negative return is an error code, not a session id. It must not be passed on as
			// sid.
			return SSCE_OpenSession();
		}

        /// <summary>
        /// This function replaces the current word in the block with the string specified.
        /// Disclaimer: The cursor position must be set using the SetBlockCursor function.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block ID (id) returned by SSCE_OpenBlock.</param>
        /// <param name="word">The replacement word.</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short ReplaceBlockWord(short sid, short blkId, string word)
		{
			return SSCE_ReplaceBlockWord(sid, blkId, word);
		}

        /// <summary> 
        /// Replaches (overwrites) the word at cursor position the string.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="str">The string into which the replacement is performed.</param>
        /// <param name="cursor">The position of the work to be replaced.</param>
        /// <param name="word">The text redplacement word could be null terminated</param>
        /// <returns>A negative error code if there was an error, otherwise returns the new length of the string.</returns>
        public static int ReplaceStringWord(short sid, ref StringBuilder str, int cursor, string word)
		{
            // No capacity is ensured here. A replacement longer than the old word fits only within
            // the capacity str already has, which is passed as strSz.
            return SSCE_ReplaceStringWord(sid, str, str.Capacity, cursor, word);
		}

        /// <summary> 
        /// This function sets the cursor for a text block to the specified position.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="blkId">The block ID (id) returned by SSCE_OpenBlock.</param>
        /// <param name="cursor">The offset of the cursor, 0 to length(block).</param>
        /// <returns>The function returns 0 if successful or a negative error code on failure.</returns>
        public static short SetBlockCursor(short sid, short blkId, int cursor)
		{
			// cursor ranges from 0 to the block length.
			return SSCE_SetBlockCursor(sid, blkId, cursor);
		}

        /// <summary> 
        /// This function sets the active character set.
        /// </summary>
        /// <param name="charSet">The character set to set the engine's option to.. One of the 
        /// charSets enums. Default is oCharSetLatin1. Pass 0 to have the engine revert to the 
        /// default character set (CharSetLatin1). charset controls the encoding of text passed in via calls to 
        /// CheckString CheckBlock, DelBlockText, DelStringText, GetBlock, GetStringWord, GetWord, InsertBlockText, 
        /// InsertStringText, ReplaceBlockWord, ReplaceStringWord Suggest. 
        /// Note: charset does not affect the encoding of text within language lexicon files - you are responsible 
        /// for using encodings compatible with the spell engine files.
        /// </param>
        /// <returns>The function returns the previous character set, or a negative error code if a failure occurred.</returns>
        public static int SetCharSet(int charSet)
		{
			// Passing 0 returns the engine to its default character set. The return is the
			// previous set or a negative error.
			return SSCE_SetCharSet(charSet);
		}

        /// <summary>
        /// The function causes the engine to write debug info to the specified file. 
        /// The info has been found to be useful in diagnosis situations since it logs all engine file read/writes.
        /// </summary>
        /// <param name="debugFile">The path and name of the file to dump debug information into attempts to open
        /// and close a file, see SetDebugFile.</param>
        public static void SetDebugFile(string debugFile)
		{
			SSCE_SetDebugFile(debugFile);
		}

        /// <summary> 
        /// This function sets the value of the specified engine option.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="opt">The option whose value is to be set</param>
        /// <param name="val">The value to set the option to</param>
        /// <returns>The function returns the preceding value of the specified option.</returns>
        public static uint SetOption(short sid, uint opt, uint val)
		{
			// The return is the option's previous value, so it can be used to restore the setting
			// afterwards.
			return SSCE_SetOption(sid, opt, val);
		}

        /// <summary> 
        /// This function produces a list of suggested corrections for the specified word.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="word">The word to get a suggested replacement for.</param>
        /// <param name="depth">The depth parameter controls the scope of the search. Recommended value is 4.
        /// The closer to zero value entered the faster the search. The closer to 100 the more
        /// exhaustive it will be, but probably never as professional as a human! The actual 
        /// value used is max(depth, m_minSuggestionDepth) where the smaller of the two is 
        /// limited to MAX_SUGGEST_DEPTH.</param>
        /// <param name="suggestions">An output array of length nSuggestions strings which is filled in with the 
        /// suggested spellings for word.</param>
        /// <param name="scores">An output array of length nSuggestions scores (smaller numbers imply lower 
        /// probability of a good guess). This array must have at least the number of entries 
        /// specified by the nSuggestions parameter. Can be NULL.</param>
        /// <param name="nSuggestions">The maximum number of suggestions the function will return.</param>
        /// <returns>The function returns the number of suggestions or a negative error code on failure.</returns>
        public static short Suggest(short sid, string word, short depth, out string[] suggestions, out short[] scores, int nSuggestions)
		{
            // Reserves MAX_WORD_SZ bytes per requested suggestion plus one final zero. Example:
            // nSuggestions = 10 gives 10 * 81 + 1 = 811 bytes.
            byte[] suggBfr = new byte[nSuggestions * MAX_WORD_SZ + 1];
            // scores has exactly nSuggestions entries, and that count is passed as scoreSz. It is
            // cast to short, so nSuggestions must stay within the short range.
            scores = new short[nSuggestions];
			suggestions = new string[nSuggestions];
			// The return value is the number of suggestions found, or a negative error code.
			short ret = SSCE_Suggest(sid, word, depth, suggBfr, suggBfr.Length, scores, (short)nSuggestions);
			// On a negative return the suggestions array keeps its null elements; only a
			// successful call fills it. On success, slots beyond the returned count become "".
			if (ret >= 0)
			{
				bfrToStringArray(suggBfr, ref suggestions);
			}
			return ret;
		}

        /// <summary> 
        /// Resynchronize a lexicon.
        /// </summary>
        /// <param name="sid">The session id (SID) returned from SSCE_OpenSession.</param>
        /// <param name="lexId">The lexicon ID returned by SSCE_OpenLex.</param>
        /// <returns>Function returns 0 if successful or a negative error code on failure.</returns>
        public static int SyncLex(short sid, short lexId)
		{
			// Returns 0 on success or a negative error code, as an int rather than a short.
			return SSCE_SyncLex(sid, lexId);
		}

        /// <summary> 
        /// This function returns the current version of the spell engine. 
        /// </summary>
        /// <param name="version">A buffer into which the version string is returned.</param>
        public static void Version(ref StringBuilder version)
		{
            // The version buffer is grown to at least 32 chars, and its capacity is passed as a
            // ushort.
            version.EnsureCapacity(32);
            SSCE_Version(version, (ushort)version.Capacity);
		}
		#endregion

		#endregion

        #region Dialog engine interface methods

        /// <summary> 
        /// Calls Check Block and automatically makes dialog calls form modification
        /// otherwise done with the spell checker control or a custom implementation.
        /// </summary>
        /// <param name="parent">parent specifies the window handle of the owner of the dialog box.</param>
        /// <param name="block">block is a pointer to a customize block of text for the engine 
        /// to check. Note that the engine will correct block along the way in response to 
        /// the user correcting errors in the cueAutoChange and cueConditionalChange messages 
        /// (see SSCE_SetCue for details on message cues). In effect, the engine copies 
        /// block to an internal buffer, corrects the text in that buffer, and then
        /// copies this back to block when it closes. This way, block is pretty much 
        /// left unchanged.
        /// </param>
        /// <param name="showContext">showContext indicates whether to show the context field in the
        /// Spell Check dialog box.</param>
        /// <returns>Normally function returns oSSCE_OK. A value of oSSCE_CANCEL indicates that the 
        /// user canceled out of the dialog boxes (in which case the corrections 
        /// along the way are discarded; i.e. the client's buffer is untouched). On failure
        /// the function's return value is a bitwise OR-ped combination of flags 
        /// in the range 'oSSCE_MIN_ERR' through 'oSSCE_MAX_ERR'.</returns>
        public static int CheckBlockDlg(IntPtr parent, ref StringBuilder block, bool showContext)
		{
            // Length is passed as the block length and Capacity as the buffer size. Corrections
            // that lengthen the text can only use the spare capacity the caller reserved before
            // the call.
            return SSCE_CheckBlockDlg(parent, block, block.Length, block.Capacity, (short)(showContext ? 1 : 0));
        }

        /// <summary> 
        /// The CheckBlockDlgTmplt function provides a client app with the ability to customize the 
        /// dialog boxes directly.
        /// It is similar to the CheckBlockDlg function, with the addition of client customization.
        /// <remarks>
        /// The client replaces standard dialog boxes with its dialog templates.
        /// <list type="bullet">
        /// <item>The forth parameter Clientinst provides the instance of the main executable module.</item>
        /// <item>Template names (strings, as opposed to numbers) specify the dialog templates</item>
        /// <item>Using null for a template name results in using the standard dialog</item>
        /// </list>
        /// </remarks>
        /// </summary>
        /// <param name="parent">parent specifies the window handle of the owner of the dialog box.</param>
        /// <param name="block">block is a pointer to a customize block of text for the engine 
        /// to check. Note that the engine will correct block along the way in response to 
        /// the user correcting errors in the cueAutoChange and cueConditionalChange messages 
        /// (see SSCE_SetCue for details on message cues). In effect, the engine copies 
        /// block to an internal buffer, corrects the text in that buffer, and then
        /// copies this back to block when it closes. This way, block is pretty much 
        /// left unchanged.
        /// </param>
        /// <param name="showContext">showContext indicates whether to show the context field in the
        /// Spell Check dialog box.</param>
        /// <param name="clientInst">clientinst provides the instance of the main executable module.</param>
        /// <param name="spellDlgTmpltName">spellDlgTmpltName is the name of the Spell Check dialog box template. The client obtains an instance handle to the application by calling the Windows Visual C++ APIDllImportUnmanagedType.Function call GetWindowLong (pre VS-2005) or the C# function GetWindowLongPtr() following the documentation.</param>
        /// <param name="lexDlgTmpltName">lexDlgTmpltName is the name of the Lex Tool dialog box template. The client obtains an instance handle to the application by calling the Windows Visual C++ APIDllImportUnmanagedType.Function call GetWindowLong (pre VS-2005) or the C# function GetWindowLongPtr() following the documentation.</param>
        /// <param name="optDlgTmpltName">optDlgTmpltName is the name of the dialog box template that display the Spell Checker's Options </param>
        /// <param name="newLexDlgTmpltName">newLexDlgTmpltName is the name of the dialog box template that allows the user to enter a new lexicon name.</param>
        /// <returns>Normally function returns oSSCE_OK. A value of oSSCE_CANCEL indicates that the 
        /// user canceled out of the dialog boxes (in which case the corrections 
        /// along the way are discarded; i.e. the client's buffer is untouched). On failure
        /// the function's return value is a bitwise OR-ped combination of flags 
        /// in the range 'oSSCE_MIN_ERR' through 'oSSCE_MAX_ERR'</returns>
        public static int CheckBlockDlgTmplt(IntPtr parent, ref StringBuilder block, bool showContext, IntPtr clientInst, string spellDlgTmpltName, string lexDlgTmpltName, string optDlgTmpltName, string newLexDlgTmpltName)
		{
            // Sized the same way as CheckBlockDlg. A null template name selects the standard
            // dialog.
            return SSCE_CheckBlockDlgTmplt(parent, block, block.Length, block.Capacity, (short)(showContext ? 1 : 0), clientInst, spellDlgTmpltName, lexDlgTmpltName, optDlgTmpltName, newLexDlgTmpltName);
        }
        #endregion

        #region Control API access methods
        /// <summary>
        /// Adds/updates spell checking background to selected text in rich edit control
        /// </summary>
        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="options">Possible values for options parameter is descrbed in detail in
        /// the declared values section</param>
        /// <param name="markColor">The color to use when marking the background</param>
        /// <returns>Returns oSSCE_OK if there are no misspellings in the supplied text, a negative
        /// engine error or a positive value which is the number of non-fatal errors</returns>

        public static short CheckCtrlBackground(IntPtr ctrlWin, uint options, Color markColor)
		{
            // ColorTranslator.ToWin32 packs the color as a Win32 COLORREF (0x00BBGGRR) and drops
            // alpha. Example: pure red (255, 0, 0) becomes 0x000000FF.
            return SSCE_CheckCtrlBackground(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }
        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="options">Possible values for options parameter is descrbed in detail in
        /// the declared values section</param>
        /// <param name="markColor">The color to use when marking the background</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static int CheckCtrlBackgroundClear(IntPtr ctrlWin, uint options, Color markColor)
		{
            return SSCE_CheckCtrlBackgroundClear(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }
        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="x">The screen coordinates of the popup menu on invocation from SSCE_INVOKE_SPELL_MENU</param>
        /// <param name="y">The screen coordinates of the popup menu on invocation from SSCE_INVOKE_SPELL_MENU</param>
        /// <param name="options">Possible values for options parameter is descrbed in detail in
        /// the declared values section</param>
        /// <param name="markColor">The color to use when marking the background</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static int CheckCtrlBackgroundMenu(IntPtr ctrlWin, int x, int y, uint options, Color markColor)
		{
            return SSCE_CheckCtrlBackgroundMenu(ctrlWin, x, y, options, (uint)ColorTranslator.ToWin32(markColor));
        }

        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="options">Possible values for options parameter is descrbed in detail in
        /// the declared values section</param>
        /// <param name="markColor">The color to use when marking the background</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static int CheckCtrlBackgroundNotify(IntPtr ctrlWin, uint options, Color markColor)
		{
            return SSCE_CheckCtrlBackgroundNotify(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }


        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="options">Possible values for options parameter is descrbed in detail in
        /// the declared values section</param>
        /// <param name="markColor">The color to use when marking the background</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static int CheckCtrlBackgroundRecheckAll(IntPtr ctrlWin, uint options, Color markColor)
		{
            return SSCE_CheckCtrlBackgroundRecheckAll(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }
        #endregion

        #region Control dialog methods
        /// <summary> 
        /// This function checks the specified control window's text, or a selected text selection
        /// in an edit control and replaces it in response to user input.
        /// </summary>
        /// <param name="parent"> handle to the parent or owner window.</param>
        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="selTextOnly">If CheckType==CheckType.ByTextSelection, then only teh selected text is
        /// spell checked. Otherwise the whole control is checked</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static short CheckCtrlDlg(IntPtr parent, IntPtr ctrlWin, bool selTextOnly)
		{
            // The bool is passed as a short, 1 or 0.
            return SSCE_CheckCtrlDlg(parent, ctrlWin, (short)(selTextOnly ? 1 : 0));
        }

        /// <summary> 
        /// This function checks the specified control window's text, or a selected text selection
        /// in an edit control and replaces it in response to user input using a custom dialog.
        /// The client passes names of dialog templates and DsclaimerSSCE_CheckCtrlDlgTmplt replaces 
        /// the standard dialog boxes with the client versions. The client obtains an instance 
        /// handle to the application by calling the VC++ Win32 DLL API function call GetWindowLong (pre VS-2005) 
        /// or the C# function GetWindowLongPtr() following the documentation.        
        /// </summary>
        /// <param name="parent"> handle to the parent or owner window.</param>
        /// <param name="ctrlWin">The HWND of the rich edit control.</param>
        /// <param name="selTextOnly">If CheckType==CheckType.ByTextSelection, then only teh selected text is
        /// spell checked. Otherwise the whole control is checked</param>
        /// <param name="clientInst">clientinst provides the instance of the main executable module.</param>
        /// <param name="spellDlgTmpltName">spellDlgTmpltName is the name of the Spell Check dialog box template</param>
        /// <param name="lexDlgTmpltName">lexDlgTmpltName is the name of the Lex Tool dialog box template.</param>
        /// <param name="optDlgTmpltName">optDlgTmpltName is the name of the dialog box template that display the Spell Checker's Options</param>
        /// <param name="newLexDlgTmpltName">newLexDlgTmpltName is the name of the dialog box template that allows the user to enter a new lexicon name.</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static short CheckCtrlDlgTmplt(IntPtr parent, IntPtr ctrlWin, bool selTextOnly, IntPtr clientInst, string spellDlgTmpltName, string lexDlgTmpltName, string optDlgTmpltName, string newLexDlgTmpltName)
		{
            // The bool is passed as a short, 1 or 0; a null template name selects the standard
            // dialog.
            return SSCE_CheckCtrlDlgTmplt(parent, ctrlWin, (short)(selTextOnly ? 1 : 0), clientInst, spellDlgTmpltName, lexDlgTmpltName, optDlgTmpltName, newLexDlgTmpltName);
        }

        #endregion

        #region Lexicon tool interface methods
        /// <summary> 
        /// This function calls the same dialog used to edit the Lexicon as when the 
        /// user selects the Lex Tool button on the Spell Check dialog box.
        /// </summary>
        /// <param name="parent">handle to the parent or owner window.</param>
        ///  <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static short EditLexDlg(IntPtr parent)
		{
			return SSCE_EditLexDlg(parent);
		}

        /// <summary> 
        /// This function calls the same dialog used to edit the Lexicon as when the user
        /// selects the Lex Tool button on the Spell Check dialog box. In addition the custom 
        /// client versions of the dialog boxes are used.
        /// </summary>
        /// <param name="parent">handle to the parent or owner window</param>
        /// <param name="hInst">hInst provides the instance of the main executable module.</param>
        /// <param name="dlgTmpltName">dlgTmpltName is the name of the dialog template. 
        /// The client obtains an instance handle to the application by calling the Windows
        /// Visual C++ APi function call GetWindowLong (pre VS-2005) or the C# function GetWindowLongPtr() 
        /// following the documentation.</param>
        /// <param name="newLexDlgTmpltName">newLexDlgTmptName is the name of the dialog box template that 
        /// allows the user to enter a new lexicon name.</param>
        /// <returns>Indicates oSSCE_OK if the operation was successful, or a negative error code
        /// if the request fails.</returns>
        public static short EditLexDlgTmplt(IntPtr parent, IntPtr hInst, string dlgTmpltName, string newLexDlgTmpltName)
		{
			// hInst identifies the module that holds the named templates.
			return SSCE_EditLexDlgTmplt(parent, hInst, dlgTmpltName, newLexDlgTmpltName);
		}

		#endregion

		#region Getters and setters methods for internal properties
		/// <summary> 
		/// This function returns the value of the “auto correct word as you type” spell engine option.
		/// </summary>
		/// <returns>The function returns non-zero if the AutoCorrect option is on, otherwise it returns 0.</returns>
		public static short GetAutoCorrect()
		{
			return SSCE_GetAutoCorrect();
		}


        /// <summary> 
        /// This function gets the path and name of the customer's .chm help file.
        /// </summary>
        /// <param name="fileName"> buffer to hold name of help file.</param>
		public static void GetHelpFile(ref StringBuilder fileName)
		{
            // Path and file-name buffers are grown to at least 256 chars. The capacity is cast to
            // ushort, so capacities above 65535 would wrap.
            fileName.EnsureCapacity(256);
            SSCE_GetHelpFile(fileName, (ushort)fileName.Capacity);
		}

        /// <summary> 
        /// This function is used to specify a custom INI file, or gets the current INI file name if
        /// not yet specified by this method. By default, the current INI file is
        /// specified by mSpell.INI.
        /// </summary>
        /// <param name="fileName">A pointer to the buffer for returned INI file, including path name.</param>
        public static void GetIniFile(ref StringBuilder fileName)
		{
            // The INI file name gets a 512-char buffer, larger than the other path buffers.
            fileName.EnsureCapacity(512);
            SSCE_GetIniFile(fileName, (ushort)fileName.Capacity);
		}

        /// <summary> 
        /// This function gets the lexicon id of the specified lexicon.
        /// </summary>
        /// <param name="lexFileName">lexFileName specifies the name of a main lexicon file that has been 
        /// previously opened with a call to SSCE_OpenLex.</param>
        /// <returns>This retired function is reduced to a stub that returns oSSCE_OK. If a main lexicon 
        /// is not opened with SSCE_OpenLex it will not be included in the unified lexicon.</returns>
        public static short GetLexId(string lexFileName)
		{
			return SSCE_GetLexId(lexFileName);
		}

        /// <summary> 
        /// This function returns a list of the main lexicon files.
        /// </summary>
        /// <param name="fileList">A buffer into which the list of main lexicon files is written. 
        /// Files are separated by semicolons.</param>
        public static void GetMainLexFiles(ref StringBuilder fileList)
		{
            // File lists are separated by semicolons and can name several files, hence the
            // 1024-char buffer.
            fileList.EnsureCapacity(1024);
            SSCE_GetMainLexFiles(fileList, (ushort)fileList.Capacity);
		}

        /// <summary> 
        /// This function returns the path to the main lexicon files.
        /// NOTE: Be sure to call SSCE_GetMainLexFiles() to get the buffer into the buffer pointed 
        /// to by fileList.
        /// </summary>
        /// <param name="path">A pointer to the buffer into which the path is written.</param>
        public static void GetMainLexPath(ref StringBuilder path)
		{
            path.EnsureCapacity(256);
            SSCE_GetMainLexPath(path, (ushort)path.Capacity);
		}

        /// <summary> 
        /// This function returns the value of the minimum suggestions search depth.
        /// </summary>
        /// <returns> The function returns the minimum suggestions search depth.</returns>
        public static short GetMinSuggestDepth()
		{
			return SSCE_GetMinSuggestDepth();
		}

        /// <summary>
        /// This function returns the registry tree associated with the spell engine. 
        /// If not yet set explicitly, the function sets the tree to ‘...\Sentry Software\Proofing \Common Files\Shared Tools\’.
        /// </summary>
        /// <param name="regTreeName">Buffer for returned registry tree name.</param>
        public static void GetRegTreeName(ref StringBuilder regTreeName)
		{
            regTreeName.EnsureCapacity(256);
            SSCE_GetRegTreeName(regTreeName, (ushort)regTreeName.Capacity);
		}

        /// <summary> 
        /// This function returns the name of the currently selected user lexicon file, or the first 
        /// user user lexicon  file if no user lexicon file has been selected. If no user user lexicon 
        /// files exist, the function sets this value by assigning the name of the ‘sentry.lex’ file.
        /// </summary>
        /// <param name="fileName">A buffer returned with name of user user lexicon file, with no file path</param>
        public static void GetSelUserLexFile(ref StringBuilder fileName)
		{
            fileName.EnsureCapacity(256);
            SSCE_GetSelUserLexFile(fileName, (ushort)fileName.Capacity);
		}

        /// <summary>
        /// This function must be called before using any other engine calls.
        /// The returned SID must be used in subsequent engine calls.
        /// The SSCE_CloseSession must be called when you are done using the engine.
        /// </summary>
        /// <returns>Function returns a session ID on success, or a negative code on failure.</returns>
        public static short GetSid()
		{
			return SSCE_GetSid();
		}

        /// <summary> 
        /// This function returns the statistics associated with teh running of the spell engine.
        /// From the spec, QBox "To be implemented in a future version of Spell Check", however code exists to call this.
        /// </summary>
        /// <param name="wordsChecked">wordsChecked is an output that is filled in with the number of words checked.</param>
        /// <param name="wordsChanged">wordsChanged is an output that is filled in with the number of words changed.</param>
        /// <param name="errorsDetected">errorsDetected is an output that is filled in with the number of spelling errors detected.</param>
        public static void GetStatistics(ref uint wordsChecked, ref uint wordsChanged, ref uint errorsDetected)
		{
			// All three counters are passed by reference and filled in by the engine. Their
			// incoming values are whatever the caller set.
			SSCE_GetStatistics(ref wordsChecked, ref wordsChanged, ref errorsDetected);
		}

        /// <summary> 
        /// This function returns the name of the string table.
        /// </summary>
        /// <param name="tableName">A buffer that is filled with the name of the language independent string table.</param>
        public static void GetStringTableName(ref StringBuilder tableName)
		{
            tableName.EnsureCapacity(256);
            SSCE_GetStringTableName(tableName, (ushort)tableName.Capacity);
		}

        /// <summary> 
        /// This function returns the list of user user lexicon files.
        /// </summary>
        /// <param name="fileList">A buffer into which the list of user lexicon files is written. 
        /// Files are separated by semicolons.</param>
        public static void GetUserLexFiles(ref StringBuilder fileList)
		{
            // Same list format and sizing as GetMainLexFiles.
            fileList.EnsureCapacity(1024);
            SSCE_GetUserLexFiles(fileList, (ushort)fileList.Capacity);
		}


        /// <summary> 
        /// This function returns the path to user lexicon files.
        /// </summary>
        /// <param name="path">A pointer to the buffer into which the path is written.</param>
    public static void GetUserLexPath(ref StringBuilder path)
		{
            path.EnsureCapacity(256);
            SSCE_GetUserLexPath(path, (ushort)path.Capacity);
		}		
		#endregion 

		#region Invoking standard registry dialog methods
		
		/// <summary> 
		/// This function brings up the registry options dialog box. 
		/// </summary>
		/// <param name="parent">handle to the parent or owner window.</param>
		/// <returns>Indicates oSSCE_OK if the user selects ‘OK’, or a negative error code if the user cancels 
		/// the dialog (use oSSCE_IS_USER_CANCELED() to test for this situation).</returns>
		public static short OptionsDlg(IntPtr parent)
		{
			return SSCE_OptionsDlg(parent);
		}

		/// <summary> 
		/// This function brings up the registry options dialog box assuming a 
		/// non-standard dialog has been specified. 
		/// </summary>
		/// <param name="parent">Handle to the parent or owner window.</param>
		/// <param name="hInst">Used to store the current instance of application.</param>
		/// <param name="tmpltName">Name of template dialog window.</param>
		/// <returns>Indicates oSSCE_OK if the user selects ‘OK’, or a negative error code if the user cancels 
		/// the dialog (use oSSCE_IS_USER_CANCELED() to test for this situation).</returns>		
		public static short OptionsDlgTmplt(IntPtr parent, IntPtr hInst, string tmpltName)
		{
			// hInst identifies the module that holds the named template.
			return SSCE_OptionsDlgTmplt(parent, hInst, tmpltName);
		}

		#endregion

		#region Setting utility methods
		/// <summary> 
		/// This function resets the spell engine's main lexicon list to its default value, 
		/// which is the amr_eng.lex file.
		/// </summary>
		/// <returns>If the function fails it returns a negative error code.</returns>
		public static short ResetLex()
		{
			return SSCE_ResetLex();
		}

        /// <summary> 
        /// This function sets the value of the "auto correct word as you type" spell engine
        /// option. By default AutoCorrect is on.
        /// </summary>
        /// <param name="ac">Enables (TRUE) or disables (FALSE) autocorrect.</param>
        /// <returns>If the function fails, it returns a negative error code</returns>
        public static short SetAutoCorrect(short ac)
		{
			// ac is passed straight through as a short. Non-zero enables autocorrect and zero
			// disables it.
			return SSCE_SetAutoCorrect(ac);
		}

        /// <summary> 
        /// This function lets you set the origin for the upper left corner of the spell engine dialog boxes.
        /// This overrides the previous setting.
        /// </summary>
        /// <param name="x">Specifies x value for the dialog box.</param>
        /// <param name="y">Specifies y value for the dialog box.</param>
		public static void SetDialogOrigin(short x, short y)
		{
			// Later calls override the origin set here.
			SSCE_SetDialogOrigin(x, y);
		}

        /// <summary> 
        /// This function sets the name and path of the engine’s help file, overriding what is set in the registry.
        /// </summary>
        /// <param name="helpFile">The name and path of the custom help file.</param>
        /// <returns>The function returns oSSCE_OK if successful, or a negative error code on failure.</returns>
        public static short SetHelpFile(string helpFile)
		{
			return SSCE_SetHelpFile(helpFile);
		}

        /// <summary> 
        /// This function is used to specify a custom INI file. 
        /// By default, the INI file is specified by mSpell.INI.
        /// </summary>
        /// <param name="iniFile">A pointer to the INI file name, including path name, overriding current setting.</param>
        /// <returns>The function returns oSSCE_OK if successful, or a negative error code on failure.</returns>
        public static short SetIniFile(string iniFile)
		{
			return SSCE_SetIniFile(iniFile);
		}

        /// <summary> 
        /// This function is used to decrypt the encrypted family of LEX files. 
        /// </summary>
        /// <param name="key">Key is a 32-bit integer suppied by you and mSpell.DLL to desrcypt LEX files. 
        /// Important: The client must call SSCE_SetKey before calling SSCE_OpenLex if 
        /// the lexicon to be loaded are encrypted.</param>
        /// <returns>0 means SUCCESS otherwise a negative error code is returned</returns>
        public static short SetKey(int key)
		{
			// Must be called before OpenLex for encrypted lexicons to load.
			return SSCE_SetKey(key);
		}
        
        /// <summary> 
        /// This function sets the list of main lexicon files.
        /// </summary>
        /// <param name="fileList">A buffer containing the list of main lexicon files to use. 
        /// Files are separated by semicolons.</param>
        /// <returns>The function returns oSSCE_OK if successful, or a negative error code on failure.</returns>
        public static short SetMainLexFiles(string fileList)
		{
			// Files in the list are separated by semicolons.
			return SSCE_SetMainLexFiles(fileList);
		}

        /// <summary> 
        /// This function sets the path for the main lexicon files.
        /// </summary>
        /// <param name="path">A pointer to the path into which the main lexicon files are written.</param>
        /// <returns>The function returns oSSCE_OK if successful, or an negative error code on failure.</returns>
        public static short SetMainLexPath(string path)
		{
			return SSCE_SetMainLexPath(path);
		}


        /// <summary> 
        /// This function sets the value of the minimum suggestions search depth.
        /// </summary>
        /// <param name="depth">Recommended Value: 4</param>
        /// <returns>The function returns oSSCE_OK if successful, or a negative error code on failure.</returns>
        public static short SetMinSuggestDepth(short depth)
		{
			// Suggest uses the larger of this minimum and the depth passed to it.
			return SSCE_SetMinSuggestDepth(depth);
		}

        /// <summary>
        /// This function sets the registry tree associated with the spell engine. 
        /// If not set, this defaults to ‘...\Sentry Software\Proofing \Common Files\Shared Tools\’.
        /// </summary>
        /// <param name="regTreeName">RegTreeName is the registry tree name to be saved 
        /// as the registry tree to use with the spell engine. 
        /// You should use a name that is Client and Sentry specific, 
        /// and hasn’t been previously released to the public for software 
        /// development purposes. <example>For example, a possible value would be 
        /// ‘SOFTWARE\\YourCompany\Sentry Sofware\foo\lib\’ 
        /// where you substitute ‘YourCompany’ with your company name and ‘foo’ with you application name.</example></param>
        /// <returns>The function returns oSSCE_OK if successful, other wise oSSCE_BAD_PARAM.</returns>
        public static short SetRegTreeName(string regTreeName)
		{
			// Returns oSSCE_BAD_PARAM when the name is not accepted.
			return SSCE_SetRegTreeName(regTreeName);
		}

        /// <summary> 
        /// This function sets the user lexicon file you want the spell engine to use at startup.
        /// </summary>
        /// <param name ="fileName">The path and name of the user lexicon file to set as the selected user lexicon file.
        /// Path must not be specified, only the file name. The name is based on the 
        /// GetPath member function of the CFile class.</param>
        /// <returns>The function returns oSSCE_OK if successful, or an negative error code on failure.</returns>
        public static short SetSelUserLexFile(string fileName)
		{
			// Pass only the file name, with no path.
			return SSCE_SetSelUserLexFile(fileName);
		}

        /// <summary> 
        /// This function sets the name of the string table.
        /// </summary>
        /// <param name="tableName">Points to a buffer containing the name of the language independent string 
        /// table to use when searching for message strings.</param>
        /// <returns>The function returns oSSCE_OK if successful, or an negative error code on failure.</returns>
        public static short SetStringTableName(string tableName)
		{
			return SSCE_SetStringTableName(tableName);
		}

        /// <summary> 
        /// This function sets the list of user user lexicon files.
        /// </summary>
        /// <param name="fileList">A buffer containing the list of user lexicon files to use. 
        /// Files are separated by semicolons.</param>
        /// <returns>The function returns oSSCE_OK if successful, or an negative error code on failure.</returns>
        public static short SetUserLexFiles(string fileList)
		{
			return SSCE_SetUserLexFiles(fileList);
		}

        /// <summary> 
        /// The function sets the user lexicon path.
        /// </summary>
        /// <param name="path">The path/folder where the Sentry 'sentry.lex' user lexicon file being used by the engine is written.</param>
        /// <returns>The function returns oSSCE_OK if successful, or an negative error code on failure.</returns>
        public static short SetUserLexPath(string path)
		{
			return SSCE_SetUserLexPath(path);
		}		
		#endregion

        #region Helper methods
        /// <summary>
        /// Converts a buffer of zero-terminated single-byte words into .NET strings. Each byte
        /// becomes the char with the same code, which matches ISO 8859-1 text, the engine's default
        /// character set.
        /// </summary>
        private static void bfrToStringArray(byte[] bfr, ref string[] strArray)
        {
            /* This method turns a buffer containing word strings terminated by nulls, into
             an array of .NET strings. The method stops converting at the second termination
             of null, where no more words can exist, or when the array is full. If the converted
             <code>bfr</code> is found not to contain as many words as the size of the
             <code>strArray</code>, extra elements in the array are returned as empty strings.*/            
            int iString = 0, iBfr = 0;

            // The loop stops at an empty word (a zero right after a terminator), at the end of the
            // buffer, or when every array slot is filled, whichever comes first. Any words left
            // over in the buffer are dropped.
            while (iBfr < bfr.Length && bfr[iBfr]!=0 && iString < strArray.Length)
            {
                // The scratch array holds MAX_WORD_SZ (81) chars. Each word in the buffer is
                // expected to be no longer than that; a longer run of non-zero bytes would index
                // past this array.
                char[] word = new char[MAX_WORD_SZ];
                int startOfStr = iBfr;
                // Copies up to the next zero byte or the end of the buffer. The copy is offset by
                // startOfStr, so word always begins at index 0.
                for (; iBfr < bfr.Length && bfr[iBfr]!=0; iBfr++)
                    word[iBfr - startOfStr] = (char)bfr[iBfr];

                // Only the copied chars are used. The rest of the 81-char scratch array never
                // reaches the string.
                strArray[iString++] = new string(word, 0, iBfr-startOfStr); 
                // Steps over the terminator so the next pass starts on the following word's first
                // byte. If the buffer ended without a terminator, iBfr ends up past Length and the
                // outer test stops the loop.
                iBfr++; //skip the terminating 0 of each char array
            }

            // Unused slots become "" rather than null, so callers can index every element up to
            // the array's length.
            while (iString < strArray.Length)
            {
                strArray[iString]="";
                iString++;
            }
        }
        #endregion
    }
}
