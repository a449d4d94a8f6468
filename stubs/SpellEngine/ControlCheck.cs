// Stands in for the control checking of the native spell engine ssce5532.dll: the engine's stand-in
// (ssce5532.c) hands the window of a rich edit control to Check, which checks the control's words
// against the engine's lexicons and shows each misspelt one in the mark colour.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SpellEngine
{
    static class ControlCheck
    {
        // UILib's spellCtrlOptions.
        const uint mCheckUC = 0x01, mNoApoSplit = 0x02;

        [DllImport("ssce5532.dll")]
        static extern short SSCE_CheckWord(short aSid, string aWord, StringBuilder aOtherWord, short aOtherWordSz);

        /// <summary>
        /// Colours the misspelt words of the control's text (of its selection when aSelTextOnly is
        /// not 0) in the mark colour and the others in the control's colour, then restores the
        /// selection. Returns 0, or -1 when the window is no rich edit control.
        /// </summary>
        static int Check(IntPtr aCtrlWin, int aSelTextOnly, uint aOptions, uint aMarkColor)
        {
            RichTextBox wBox = Control.FromHandle(aCtrlWin) as RichTextBox;
            if (wBox == null)
                return -1;
            int wStart = wBox.SelectionStart, wLength = wBox.SelectionLength;
            int wFrom = aSelTextOnly != 0 ? wStart : 0, wTo = aSelTextOnly != 0 ? wStart + wLength : wBox.TextLength;
            Color wMark = ColorTranslator.FromWin32((int)aMarkColor);
            foreach (Match wWord in Regex.Matches(wBox.Text, (aOptions & mNoApoSplit) != 0 ? @"\p{L}+('\p{L}+)*" : @"\p{L}+"))
            {
                if (wWord.Index < wFrom || wWord.Index + wWord.Length > wTo)
                    continue;
                bool wSkip = (aOptions & mCheckUC) == 0 && wWord.Value == wWord.Value.ToUpperInvariant();
                wBox.Select(wWord.Index, wWord.Length);
                wBox.SelectionColor = !wSkip && SSCE_CheckWord(0, wWord.Value, null, 0) != 0 ? wMark : wBox.ForeColor;
            }
            wBox.Select(wStart, wLength);
            return 0;
        }
    }
}
