namespace Sentry
{
    public partial class SpellingCheckerEngine
    {
        /// <summary>
        /// Options for checking the text of a control in the background; bits combined with |.
        /// </summary>
        public enum spellCtrlOptions : uint
        {
            /// <summary>Check words written all in capitals.</summary>
            CheckUC = 0x01,
            /// <summary>Keep words with an apostrophe whole.</summary>
            NoApoSplit = 0x02
        }

        /// <summary>
        /// Results of checking a word (the result codes above).
        /// </summary>
        public enum returnValues : short
        {
            textOK = OK_RSLT,
            misspelledWord = MISSPELLED_WORD_RSLT
        }
    }
}
