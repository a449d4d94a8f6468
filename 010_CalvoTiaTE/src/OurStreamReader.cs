/*
 * Reads a text file in blocks of up to 4096 chars and copies one line at a time into the caller's
 * char array, dropping carriage returns and ending each line with a null char.
 */
namespace CalvoTia.TE
{
    internal class OurStreamReader : System.IO.StreamReader
    {

        char[] buf;
        int BufIdx;
        int BufCount;
        int BufMax;
        bool eof;

        internal OurStreamReader(string FileName) : base(FileName)
        {
            BufIdx = BufCount = 0;
            BufMax = 4096;
            buf = new char[BufMax + 1];
            eof = false;
        }

        internal int ReadLine(char[] line, int MaxChars)
        {
            int idx = 0;
            while (idx < MaxChars)
            {
                if (BufIdx >= BufCount)
                {
                    if (eof)
                        break;
                    BufCount = base.Read(buf, 0, BufMax);
                    // A short read is taken as the end of the file, so no further Read is tried
                    // once this block is used up.
                    if (BufCount < BufMax) eof = true;
                    BufIdx = 0;
                    if (BufCount == 0)
                        break;
                }
                if (buf[BufIdx] != '\r')
                {
                    line[idx] = buf[BufIdx];
                    idx++;
                }
                BufIdx++;
                if (idx > 0 && ((line[idx - 1]) == '\n'))
                    break;
            }
            // The array must hold MaxChars + 1 chars, since idx can reach MaxChars; the returned
            // count includes any trailing '\n'.
            line[idx] = '\0';
            return idx;
        }
    }
}
