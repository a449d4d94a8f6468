/*
 * Reads the entries of a zip container, such as a docx package, from a file or from an in-memory
 * buffer, merges embedded alt-chunk documents into the editor, and turns Word and HTML color
 * values into Color objects. BuildZipFileTable walks the zip's local file headers once and stores
 * a sorted table of entries in e.ZipFile. GetXmlFileData then binary-searches that table, so it
 * needs BuildZipFileTable to have run first on the same source. OldGetXmlFileData instead rescans
 * the headers for each request. Both reading paths use TerReadString, TerFarSkip and TerFarRead,
 * which read from the FileStream when one is open and from buf otherwise.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace CalvoTia.TE
{
    internal partial class CXml : COp
    {
        /// <summary>
        /// Builds the table of zip entries in e.ZipFile and returns false if no entry was recorded.
        /// It reads local headers from offset 0 until a read fails, the central directory signature
        /// 0x02014b50 appears, or any signature other than the local header signature 0x04034b50 is
        /// seen. Each entry gets a lower-case name with '\' separators and the position just after
        /// its header, which is where its data starts. The table is then sorted by name.
        /// </summary>
        internal bool BuildZipFileTable(int FileOrBuf, String file, byte[] buf, int BufLen)
        {
            FileStream iStream = null;
            int FilePos;
            int i, j;
            tc.StrZip zip;
            String FileName;
            char FOBs = (FileOrBuf == (int)tc.FROMFILEORBUFFER.FROMFILE) ? 'F' : 'B';

            // The table starts with room for 5 entries, and the array holds one more slot than
            // MaxZipFiles.
            e.TotalZipFiles = 0;
            e.MaxZipFiles = 5;
            e.ZipFile = new tc.ClsZipFile[e.MaxZipFiles + 1];
            // With FileOrBuf set to the buffer source, iStream stays null and the helper calls
            // read from buf up to BufLen instead.
            if (FileOrBuf == (int)tc.FROMFILEORBUFFER.FROMFILE)
            {
                try
                {
                    iStream = new FileStream(@file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (System.Exception)
                {
                    PrintError(28, "GetXmlFileData");
                    return false;
                }
            }
            FilePos = 0;
            for (; ; )
            {
                if (!tc.StrZip.Read(iStream, buf, ref FilePos, BufLen, out zip))
                    break;
                if (zip.sign == 0x02014b50)
                    break;
                if (zip.sign != 0x04034b50)
                    break;
                if (zip.FileNameLen <= 0)   /* Zero length filename */
                    break;
                if (!TerReadString(iStream, buf, ref FilePos, BufLen, zip.FileNameLen, out FileName))
                    break;
                // Names are stored lower-case with backslashes so that GetXmlFileData, which
                // normalizes the requested path the same way, can match them.
                FileName = FileName.ToLower();
                if (FileName.IndexOf('/') >= 0) // convert '/' to '\'
                {
                    int FileNameLen = FileName.Length;
                    char[] ar = FileName.ToCharArray();
                    for (i = 0; i < FileNameLen; i++)
                        if (ar[i] == '/')
                            ar[i] = '\\';
                    FileName = new String(ar);
                }

                // When the header gives no extra length, two bytes are peeked. If they form the id
                // 0x554E, a little-endian length follows and that many bytes are skipped;
                // otherwise the position is stepped back 2 so it again points at the entry data.
                if (zip.ExtraLen > 0)
                    TerFarSkip(iStream, buf, ref FilePos, BufLen, zip.ExtraLen);
                else
                {
                    int ExtraHdrId = 0;
                    int ExtraLen = 0;
                    String str;

                    if (!TerReadString(iStream, buf, ref FilePos, BufLen, 2, out str))
                        break;
                    if (str.Length != 2)
                        break;
                    // The two bytes are little-endian, so the bytes 0x4E, 0x55 give 0x554E.
                    ExtraHdrId = (str[1] << 8) + str[0];
                    if (ExtraHdrId == 0x554E)
                    {
                        if (!TerReadString(iStream, buf, ref FilePos, BufLen, 2, out str))
                            break;
                        if (str.Length != 2)
                            break;
                        ExtraLen = (str[1] << 8) + str[0];
                        if (!TerFarSkip(iStream, buf, ref FilePos, BufLen, ExtraLen))
                            break;
                    }
                    else if (!TerFarSkip(iStream, buf, ref FilePos, BufLen, -2))
                        break;
                }

                // Flag bit 8 marks an entry whose sizes follow the data in a data descriptor. When
                // both sizes are zero, the descriptor is searched for and the real sizes are
                // copied into zip before the entry is recorded.
                if (True(zip.flags & 8) && (zip.CmpSize == 0) &&
                    (zip.UncmpSize == 0))
                //  If we are building an alt chunk, we can be here
                //    since no filesize was written to the docx file.
                //  We should be able to safely read just until
                //	we find the data descriptor
                {
                    ReadZipDataDescriptor(FileOrBuf, iStream, buf, BufLen, FilePos, ref zip);
                }

                // Growth example: when the 6th entry arrives with MaxZipFiles 5, the new maximum
                // is 5 + 5/4 + 10 = 16, giving an array of 17 slots.
                if ((e.TotalZipFiles + 1) > e.MaxZipFiles)
                {
                    e.MaxZipFiles = e.TotalZipFiles + (e.MaxZipFiles / 4) + 10;
                    e.ZipFile = ReAlloc(e.ZipFile, e.MaxZipFiles + 1);
                }
                e.ZipFile[e.TotalZipFiles] = new tc.ClsZipFile();
                e.ZipFile[e.TotalZipFiles].file = FileName;
                // FilePos is recorded after the name and extra field have been consumed, so it
                // marks the first byte of the compressed data.
                e.ZipFile[e.TotalZipFiles].FilePos = FilePos;
                e.ZipFile[e.TotalZipFiles].CmpSize = zip.CmpSize;
                e.ZipFile[e.TotalZipFiles].UncmpSize = zip.UncmpSize;
                e.ZipFile[e.TotalZipFiles].CmpMethod = zip.method;
                e.TotalZipFiles++;
                i = e.TotalZipFiles - 1;

                //  Skip past data
                if (zip.CmpSize > 0)
                {
                    // The data is skipped by its compressed size; if that size is still zero, no
                    // bytes are skipped.
                    if (!TerFarSkip(iStream, buf, ref FilePos, BufLen, zip.CmpSize))
                        break;
                }

                // The descriptor after the data is consumed so the next read lands on the
                // following header.
                if (True(zip.flags & 8))
                //  Skip past data descriptor if present
                {
                    tc.StrZipDataDescriptor n;
                    tc.StrZipDataDescriptor.Read(iStream, buf, ref FilePos, BufLen, out n);
                }

            }

            if (iStream != null)
                iStream.Close();


            // With no entries recorded, the table is cleared, so GetXmlFileData later reports
            // IsValidFile as false.
            if (e.TotalZipFiles == 0)
            {
                e.ZipFile = null;
                e.TotalZipFiles = 0;
                e.MaxZipFiles = 0;
                return false;
            }

            //	We're going to sort the zip file table by file name so we don't have
            //	to linear search it.
            for (i = 0; i < e.TotalZipFiles; i++)
                for (j = i + 1; j < e.TotalZipFiles; j++)
                    if (strcmpi(e.ZipFile[j].file, e.ZipFile[i].file) < 0)
                    {
                        // Pairs are exchanged whenever a later name compares lower without regard
                        // to case, which leaves the table in ascending order for the binary search
                        // in GetXmlFileData.
                        tc.ClsZipFile f = e.ZipFile[i];
                        e.ZipFile[i] = e.ZipFile[j];
                        e.ZipFile[j] = f;
                    }

            return true;
        }

        /// <summary>
        /// Returns the uncompressed bytes of the entry named FilePath, using the sorted table from
        /// BuildZipFileTable, or null when the entry is not found, cannot be read or uses an
        /// unsupported method. IsValidFile only reports whether the table holds any entries.
        /// </summary>
        internal byte[] GetXmlFileData(int FileOrBuf, String file, byte[] buf, int BufLen, String FilePath,
            out bool IsValidFile)
        {
            FileStream iStream = null;
            int FilePos;
            int j;
            String ActualFileName;
            byte[] OutData = null;
            byte[] InData;
            char FOBs = (FileOrBuf == (int)tc.FROMFILEORBUFFER.FROMFILE) ? 'F' : 'B';

            IsValidFile = e.TotalZipFiles > 0;

            if (FileOrBuf == (int)tc.FROMFILEORBUFFER.FROMFILE)
            {
                try
                {
                    iStream = new FileStream(@file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (System.Exception)
                {
                    PrintError(28, "GetXmlFileData");
                    return null;
                }
            }

            // The requested path is normalized to lower case with backslashes to match the stored
            // names.
            ActualFileName = FilePath;
            ActualFileName = ActualFileName.ToLower();
            if (ActualFileName.IndexOf('/') >= 0) // convert '/' to '\'
            {
                int szFilePath = ActualFileName.Length;
                char[] ar = ActualFileName.ToCharArray();
                for (j = 0; j < szFilePath; j++)
                    if (ar[j] == '/')
                        ar[j] = '\\';
                ActualFileName = new String(ar);
            }

            // This is a binary search over the sorted table. lo and hi narrow around mid, which is
            // recomputed as the midpoint each time.
            int lo = 0, hi = e.TotalZipFiles, mid = e.TotalZipFiles / 2;
            bool FoundFile = false;
            for (; ; )
            {
                // The loop also stops when mid runs past the table or when the range closes with
                // no match.
                if (mid >= e.TotalZipFiles)
                    break;
                if (strcmpi(e.ZipFile[mid].file, ActualFileName) == 0)
                {
                    FoundFile = true;
                    break;
                }
                if (lo >= hi)
                    break;
                if (strcmpi(ActualFileName, e.ZipFile[mid].file) < 0)
                    hi = mid - 1;
                else
                    lo = mid + 1;
                mid = lo + (hi - lo) / 2;
            }

            if (FoundFile)
            {
                tc.ClsZipFile zf = e.ZipFile[mid];
                FilePos = zf.FilePos;
                InData = null;
                bool DataRead = true;
                // An entry with zero compressed size leaves InData null. Deflate then throws on
                // the null input and the catch returns null; a stored entry with both sizes zero
                // also returns null.
                if (zf.CmpSize > 0)
                {
                    int TmpBufIdx = 0;
                    // The source is first moved to the saved data position, because the stream may
                    // sit anywhere after earlier reads.
                    TerFarPos(iStream, buf, ref TmpBufIdx, BufLen, FilePos);
                    DataRead = TerFarRead(iStream, buf, ref FilePos, BufLen, zf.CmpSize, out InData);
                }

                if (DataRead)
                {
                    //  Decompress data
                    if (zf.CmpMethod == 8)
                    {
                        // Method 8 is deflate. Any failure while inflating yields null rather than
                        // an exception.
                        try
                        {
                            OutData = InflateZipData(InData, zf.UncmpSize);
                        }
                        catch (System.Exception)
                        {
                            OutData = null;
                        }
                    }
                    else if (zf.CmpMethod == 0)
                    {
                        //	no compression.
                        if (zf.CmpSize == zf.UncmpSize)
                        //	Same size
                        {
                            // Method 0 stores data uncompressed, so the read bytes are returned as
                            // they are only when both sizes agree.
                            OutData = InData;
                        }
                    }
                }
            }

            if (iStream != null)
                iStream.Close();
            return OutData;
        }
        /// <summary>
        /// Finds FilePath by scanning the local headers in order, without a prebuilt table.
        /// IsValidFile becomes true once any local header is seen. The scan stops at the first
        /// matching entry after its data is decoded, or at the first read failure or unsupported
        /// method.
        /// </summary>
        internal byte[] OldGetXmlFileData(int FileOrBuf, String file, byte[] buf, int BufLen, String FilePath,
            out bool IsValidFile)
        {
            FileStream iStream = null;
            int FilePos;
            tc.StrZip zip;
            String ActualFileName;
            byte[] OutData = null;
            byte[] InData;
            bool FoundFile = false;
            char FOBs = (FileOrBuf == (int)tc.FROMFILEORBUFFER.FROMFILE) ? 'F' : 'B';

            IsValidFile = false;

            if (FileOrBuf == (int)tc.FROMFILEORBUFFER.FROMFILE)
            {
                try
                {
                    iStream = new FileStream(@file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (System.Exception)
                {
                    PrintError(28, "GetXmlFileData");
                    return null;
                }
            }
            FilePos = 0;
            for (; ; )
            {
                if (!tc.StrZip.Read(iStream, buf, ref FilePos, BufLen, out zip))
                    break;
                if (zip.sign == 0x02014b50)
                    break;
                if (zip.sign != 0x04034b50)
                    break;
                IsValidFile = true;
                if (zip.FileNameLen <= 0)   /* Zero length filename */
                    break;
                if (!TerReadString(iStream, buf, ref FilePos, BufLen, zip.FileNameLen, out ActualFileName))
                    break;
                // Matching is done by IsSameFileName on the raw stored name, with no lower-casing
                // or slash conversion here.
                if (IsSameFileName(ActualFileName, FilePath))
                    FoundFile = true;
                if (FoundFile)
                {
                    // A matching entry that is neither deflated (8) nor stored (0) ends the scan,
                    // and null is returned.
                    if (zip.method != 8 && zip.method != 0)
                        break;
                }
                if (zip.ExtraLen > 0)
                    TerFarSkip(iStream, buf, ref FilePos, BufLen, zip.ExtraLen);
                else
                {
                    //  Zip local header (word 2007+) has an extra field in the header
                    //  that is not part of the CD zip central directory
                    int ExtraHdrId = 0;
                    int ExtraLen = 0;
                    String str;

                    if (!TerReadString(iStream, buf, ref FilePos, BufLen, 2, out str))
                        break;
                    if (str.Length != 2)
                        break;
                    ExtraHdrId = (str[1] << 8) + str[0];
                    if (ExtraHdrId == 0x554E)
                    {
                        if (!TerReadString(iStream, buf, ref FilePos, BufLen, 2, out str))
                            break;
                        if (str.Length != 2)
                            break;
                        ExtraLen = (str[1] << 8) + str[0];
                        if (!TerFarSkip(iStream, buf, ref FilePos, BufLen, ExtraLen))
                            break;
                    }
                    else if (!TerFarSkip(iStream, buf, ref FilePos, BufLen, -2))
                        break;
                }

                if (True(zip.flags & 8) && (zip.CmpSize == 0) &&
                    (zip.UncmpSize == 0))
                //  If we are building an alt chunk, we can be here
                //    since no filesize was written to the docx file.
                //  We should be able to safely read just until
                //	we find the data descriptor
                {
                    ReadZipDataDescriptor(FileOrBuf, iStream, buf, BufLen, FilePos, ref zip);
                }


                InData = null;
                // Only the matching entry's data is read into memory; the data of other entries is
                // skipped.
                if (zip.CmpSize > 0)
                {
                    if (FoundFile)
                    {
                        if (!TerFarRead(iStream, buf, ref FilePos, BufLen, zip.CmpSize, out InData))
                            break;
                    }
                    else
                    {
                        if (!TerFarSkip(iStream, buf, ref FilePos, BufLen, zip.CmpSize))
                            break;
                    }
                }
                // A decode failure, or a stored entry whose two sizes differ, breaks out with
                // OutData still null.
                if (FoundFile)
                //  Decompress data
                {
                    if (zip.method == 8)
                    {
                        try
                        {
                            OutData = InflateZipData(InData, zip.UncmpSize);
                        }
                        catch (System.Exception)
                        {
                            break;
                        }
                    }
                    else if (zip.method == 0)
                    {
                        //	no compression.
                        if (zip.CmpSize == zip.UncmpSize)
                        //	Same size
                        {
                            OutData = InData;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }
                if (True(zip.flags & 8))
                //  Skip past data descriptor if present
                {
                    tc.StrZipDataDescriptor n;
                    tc.StrZipDataDescriptor.Read(iStream, buf, ref FilePos, BufLen, out n);
                }

                // The loop ends right after the matching entry has been decoded.
                if (FoundFile)
                {
                    break;
                }
            }

            if (iStream != null)
                iStream.Close();


            // OutData is only ever set for the matching entry, so a missing file returns null.
            if (!FoundFile && OutData != null)
            {
                OutData = null;
            }

            return OutData;
        }
        private static byte[] InflateZipData(byte[] InData, int UncmpSize)
        //  Inflate deflated data, reading at most UncmpSize bytes and growing the
        //  output only as data is actually produced
        {
            // A negative expected size is rejected before any stream is created.
            if (UncmpSize < 0)
                throw new InvalidDataException();
            // DeflateStream decodes raw deflate data, which is the form zip method 8 stores.
            using (MemoryStream InMemStream = new MemoryStream(InData))
            using (System.IO.Compression.DeflateStream zStream = new System.IO.Compression.DeflateStream(
                InMemStream, System.IO.Compression.CompressionMode.Decompress))
            using (MemoryStream OutMemStream = new MemoryStream())
            {
                byte[] chunk = new byte[4096];
                int remaining = UncmpSize;
                // The loop reads up to UncmpSize bytes, 4096 at a time. For UncmpSize 10000 it
                // reads 4096, 4096, then 1808. It stops early if the stream ends, so the result
                // can be shorter than UncmpSize.
                while (remaining > 0)
                {
                    int count = zStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                    if (count <= 0)
                        break;
                    OutMemStream.Write(chunk, 0, count);
                    remaining -= count;
                }
                return OutMemStream.ToArray();
            }
        }

        /// <summary>
        /// Finds an entry's sizes by scanning forward one byte at a time from the data start for
        /// the data descriptor signature 0x08074b50. On success it copies the compressed and
        /// uncompressed sizes into zip and returns true. FilePos is a copy, so the caller's own
        /// position is not moved.
        /// </summary>
        internal bool ReadZipDataDescriptor(int FileOrBuf, FileStream InFile, byte[] buf, int BufLen,
        int FilePos, ref tc.StrZip zip)
        //  This function looks for the zip data descriptor
        //  It assumes FilePos is set at the beginning of data
        {
            int StartPos = FilePos;
            int NewFilePos = StartPos;
            for (; ; )
            {
                if (!TerFarPos(InFile, buf, ref FilePos, BufLen, NewFilePos))
                    return false;
                tc.StrZipDataDescriptor n;
                if (!tc.StrZipDataDescriptor.Read(InFile, buf, ref FilePos, BufLen, out n))
                    return false;
                // Reaching a central directory or local header signature first means there is no
                // descriptor for this entry.
                if (n.sign == 0x02014b50)
                    return false;
                if (n.sign == 0x04034b50)
                    return false;
                if (n.sign != 0x08074b50)
                {
                    NewFilePos++;
                    continue;
                }
                // A signature is only accepted when its recorded compressed size equals its
                // distance from the data start. This rejects signature bytes that occur by chance
                // inside compressed data. For example, a match 120 bytes after StartPos must
                // record CmpSize 120.
                if (n.CmpSize != NewFilePos - StartPos)
                {
                    NewFilePos++;
                    continue;
                }
                zip.CmpSize = n.CmpSize;
                zip.UncmpSize = n.UncmpSize;
                // The read position is returned to StartPos so that reading the entry data begins
                // at its first byte.
                TerFarPos(InFile, buf, ref FilePos, BufLen, StartPos);
                return true;
            }
        }

        /// <summary>
        /// Reads size bytes into a string, widening each byte to one char with no text decoding, so
        /// byte 0xE9 becomes U+00E9. It returns false on a read exception, or when the buffer holds
        /// fewer than size bytes past InBufIdx.
        /// </summary>
        internal bool TerReadString(FileStream iStream, byte[] InBuf, ref int InBufIdx, int InBufLen,
            int size, out String OutStr)
        {
            int i;
            byte[] barray = new byte[size];
            char[] carray = new char[size];
            OutStr = "";

            // With a stream, the bytes come from the stream's current position, and InBuf is only
            // used when no stream is open.
            if (iStream != null)
            {
                try
                {
                    iStream.Read(barray, 0, size);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else
            {
                if ((InBufIdx + size) > InBufLen)
                    return false;
            }


            if (iStream != null)
            {
                for (i = 0; i < size; i++)
                    carray[i] = (char)barray[i];
            }
            else
            {
                for (i = 0; i < size; i++)
                    carray[i] = (char)InBuf[InBufIdx + i];
            }

            OutStr = new String(carray);
            // InBufIdx is advanced in both modes so callers can track the position the same way.
            InBufIdx += size;
            return true;
        }

        /// <summary>
        /// Replaces each alt-chunk placeholder id in the document with the chunk's content
        /// converted to RTF, using a hidden second editor n for the conversion. Chunks whose id is
        /// not found, or whose file name has no recognized extension, are skipped.
        /// </summary>
        internal bool ApplyXmlAltChunks(tc.ClsRtf rtf)
        {
            int i, pos;
            bool UpdateDoc = false;


            if (rtf.TotalAltChunks <= 0)
                return true;

            // n runs without a window in page and print view mode and is created once, then reused
            // for every chunk.
            Tern n = new Tern();
            n.WordWrap = true;
            n.PageMode = true;
            n.PrintViewMode = true;
            n.UseWindow = false;
            n.TerSetFlags5(true, 0x8000000);
            n.TerCreateControl();
            for (i = 0; i < rtf.TotalAltChunks; i++)
            {
                String FileName = rtf.AltChunk[i].FileName;
                String id = rtf.AltChunk[i].id;
                FileName = FileName.ToLower();
                // The HTML flag and the modified state are reset for each chunk so settings from
                // the previous chunk do not carry over.
                n.TerSetFlags4(false, (int)tc.TERFLAGS2.TF_HTMLEDITFLAVOR);
                n.TerSetModify(false);
                // pos is the absolute text position of the placeholder id in the main document; a
                // negative value means it is absent.
                pos = e.TerSearchReplace2(id, "", (int)tc.SEARCHREPLACE.SEARCH_FLAVOR_DONT_PROMPT_ON_REPLACE |
                    (int)tc.SEARCHREPLACE.SEARCH_FLAVOR_ENTIRE_TEXT, 0, 0);
                if (pos < 0)
                    continue;

                // docx chunks are handed over as raw bytes through DocxData. The text formats are
                // widened byte by byte into a string and assigned to n.Data.
                if (FileName.IndexOf(".docx") > 0)//  docx file
                    n.DocxData = rtf.AltChunk[i].data;
                else if (FileName.IndexOf(".rtf") > 0 || FileName.IndexOf(".txt") > 0
                    || FileName.IndexOf(".html") > 0 || FileName.IndexOf(".htm") > 0
                    || FileName.IndexOf(".mht") > 0)
                {
                    int line, col, f;
                    String fontname = "Arial";
                    int fontsize = 220;
                    int iattr = 0;
                    // For HTML content, the default font of n and its initial alignment are taken
                    // from the main document at the placeholder, so the inserted text matches its
                    // surroundings. fontsize is negated before it is passed to SetTerDefaultFont.
                    if (FileName.IndexOf(".html") > 0 || FileName.IndexOf(".htm") > 0
                    || FileName.IndexOf(".mht") > 0)
                    {
                        n.TerSetFlags4(true, (int)tc.TERFLAGS2.TF_HTMLEDITFLAVOR);

                        fontname = "Arial";
                        fontsize = 220;
                        iattr = 0;

                        e.TerAbsToRowCol(pos, out line, out col);
                        f = e.TerGetCurFont(line, col);
                        if (e.GetFontInfo2(f, out fontname, out fontsize, out iattr))
                        {
                            n.SetTerDefaultFont(fontname, -fontsize, 0, Color.Black, false);
                        }

                        int TERHTS = e.TerGetParaParam(line, false, (int)tc.TFPP.TFPP_HTSSTUFF);
                        // Only the left, center and right alignment bits of the paragraph's HTS
                        // value are passed to n.
                        if (True(TERHTS & ((int)tc.HTS_INIT_ALIGN.HTS_INIT_ALIGNLFT |
                            (int)tc.HTS_INIT_ALIGN.HTS_INIT_ALIGNCTR | (int)tc.HTS_INIT_ALIGN.HTS_INIT_ALIGNRGT)))
                            n.TerHtsSetInitAlign(TERHTS & ((int)tc.HTS_INIT_ALIGN.HTS_INIT_ALIGNLFT |
                            (int)tc.HTS_INIT_ALIGN.HTS_INIT_ALIGNCTR | (int)tc.HTS_INIT_ALIGN.HTS_INIT_ALIGNRGT));
                    }

                    int szStrIn = rtf.AltChunk[i].data.Length;
                    char[] ar = new char[szStrIn];
                    for (int j = 0; j < szStrIn; j++)
                        ar[j] = (char)rtf.AltChunk[i].data[j];
                    n.Data = new string(ar, 0, szStrIn);
                }
                else
                    continue;

                // The output format is set to RTF before n.Data is read back, because that text is
                // passed to InsertRtfBuf.
                n.TerSetOutputFormat((int)tc.OET.OET_RTF);
                String InText = n.Data;
                if (InText.Length > 0)
                {
                    // The placeholder text is selected and deleted, and the RTF is inserted at the
                    // same position.
                    e.SelectTerText(pos, -1, pos + id.Length, -1, false);
                    e.TerDeleteBlock(false);
                    e.SetTerCursorPos(pos, -1, false);
                    e.InsertRtfBuf(InText, e.CurLine, e.CurCol, false);
                    UpdateDoc = true;
                }
            }
            n.Dispose(); n = null;

            // Repagination happens once, after all chunks are inserted. The document is then
            // marked unmodified, because loading the chunks is not a user edit.
            if (UpdateDoc)
            {
                e.CurLine = e.CurCol = e.CurRow = 0;
                e.TerRepaginate(true);
            }
            e.TerSetModify(false);
            return true;
        }

        /// <summary>
        /// Maps a Word highlight color name, compared without regard to case, to a Color. The
        /// values are written with blue in the high byte and red in the low byte, as blue 0xFF0000
        /// and red 0x0000FF show. Any unknown name gives CLR_WHITE, while an explicit "white" gives
        /// CLR_WHITE_FORCE.
        /// </summary>
        internal Color GetXmlHilightColor(tc.ClsRtf rtf, String str)
        {
            if (strcmpi(str, "black") == 0)
                return tc.CLR_BLACK;
            if (strcmpi(str, "blue") == 0)
                return ToColor(0xFF0000);
            if (strcmpi(str, "cyan") == 0)
                return ToColor(0xFFFF00);
            if (strcmpi(str, "green") == 0)
                return ToColor(0x008000);
            if (strcmpi(str, "magenta") == 0)
                return ToColor(0xFF00FF);
            if (strcmpi(str, "yellow") == 0)
                return ToColor(UNIFORM);
            if (strcmpi(str, "red") == 0)
                return ToColor(0x0000FF);
            if (strcmpi(str, "white") == 0)
                return tc.CLR_WHITE_FORCE;

            if (strcmpi(str, "darkBlue") == 0)
                return ToColor(0x8B0000);
            if (strcmpi(str, "darkCyan") == 0)
                return ToColor(0x8B8B00);
            if (strcmpi(str, "darkGreen") == 0)
                return ToColor(0x006400);
            if (strcmpi(str, "darkMagenta") == 0)
                return ToColor(0x8B008B);
            if (strcmpi(str, "darkRed") == 0)
                return ToColor(0x00008B);
            if (strcmpi(str, "darkYellow") == 0)
                return ToColor(0x008B8B);

            if (strcmpi(str, "darkGray") == 0)
                return ToColor(0xA9A9A9);
            if (strcmpi(str, "lightGray") == 0)
                return ToColor(0xD3D3D3);

            return tc.CLR_WHITE;
        }
        //  Convert xml hex color string to a color
        internal Color GetXmlHexColor(tc.ClsRtf rtf, String str, Color AutoColor)
        {
            // Converts an RRGGBB hex string, with an optional leading '#', to a Color. "auto"
            // returns the caller's AutoColor. Each pair of hex digits is read only when the string
            // is long enough, so "FF8000" gives R 255, G 128, B 0, and any missing component stays
            // 0.
            int[] rxgb = new int[3];

            if (strcmpi(str, "auto") == 0)
                return AutoColor;
            if (strcmpi(str, "window") == 0)
                return tc.CLR_WHITE;
            if (strcmpi(str, "windowText") == 0)
                return tc.CLR_BLACK;

            int szOrgstr = str.Length;
            rxgb[0] = rxgb[1] = rxgb[2] = 0;
            String abc;
            if (str.Length > 0 && str[0] == '#')
                abc = str.Substring(1);
            else
                abc = str;

            if (szOrgstr >= 2)
                rxgb[0] = HexStrToDec(abc, 2);
            if (szOrgstr >= 4)
                rxgb[1] = HexStrToDec(abc.Substring(2), 2);
            if (szOrgstr >= 6)
                rxgb[2] = HexStrToDec(abc.Substring(4), 2);

            return Color.FromArgb(rxgb[0], rxgb[1], rxgb[2]);
        }

        /// <summary>
        /// Parses an RRGGBB string like GetXmlHexColor, without '#' handling, and then moves each
        /// channel from FillColor toward the parsed color by shading percent. Example: with the
        /// color channel 0, the fill channel 255 and shading 25, the result is 0 + 255*75/100 =
        /// 191. With the color 200, the fill 0 and shading 25, the result is 0 + 200*25/100 = 50.
        /// </summary>
        internal Color GetXmlHexColorShading(tc.ClsRtf rtf, String str, Color AutoColor,
            int shading, Color FillColor)
        //  Convert xml hex color string to a color blended with the fill color
        {
            int[] rxgb = new int[3];
            int[] rxgb2 = new int[3];
            int[] frgb = new int[3];

            if (strcmpi(str, "auto") == 0)
                return AutoColor;

            int szOrgstr = str.Length;
            rxgb2[0] = rxgb2[1] = rxgb2[2] = 0;
            if (szOrgstr >= 2)
                rxgb2[0] = HexStrToDec(str, 2);
            if (szOrgstr >= 4)
                rxgb2[1] = HexStrToDec(str.Substring(2), 2);
            if (szOrgstr >= 6)
                rxgb2[2] = HexStrToDec(str.Substring(4), 2);

            frgb[0] = FillColor.R;
            frgb[1] = FillColor.G;
            frgb[2] = FillColor.B;

            int i;

            // The result depends on which of the two channel values is larger. Equal channels are
            // copied unchanged.
            for (i = 0; i < 3; i++)
            {
                if (frgb[i] > rxgb2[i])
                {
                    rxgb[i] = rxgb2[i] + ((frgb[i] - rxgb2[i]) * (100 - shading)) / 100;
                }
                else if (frgb[i] < rxgb2[i])
                {
                    rxgb[i] = frgb[i] + ((rxgb2[i] - frgb[i]) * (shading)) / 100;
                }
                else
                    rxgb[i] = rxgb2[i];
            }
            return Color.FromArgb(rxgb[0], rxgb[1], rxgb[2]);
        }

        /// <summary>
        /// Scales each channel of FillColor by shading/255, so shading 255 keeps the color and 0
        /// gives black. For example, shading 128 turns a channel of 200 into 100 after truncation.
        /// </summary>
        private Color ApplyShadingToColor(tc.ClsRtf rtf, int shading, Color FillColor)
        {
            int[] rxgb = new int[3];
            rxgb[0] = FillColor.R;
            rxgb[1] = FillColor.G;
            rxgb[2] = FillColor.B;

            int i;
            float f = (float)shading / (float)255;

            for (i = 0; i < 3; i++)
            {
                rxgb[i] = (int)(f * rxgb[i]);
            }
            return Color.FromArgb(rxgb[0], rxgb[1], rxgb[2]);
        }
        internal Color ExtractHtmlColor(String str)
        {
            bool IsColor;
            return ExtractHtmlColor2(str, out IsColor, false);

        }
        /// <summary>
        /// Parses an HTML color value. Blank input returns CLR_WHITE with IsColor false, and any
        /// other input sets IsColor true before parsing. With ForceWhite set, a parsed white
        /// becomes CLR_WHITE_FORCE.
        /// </summary>
        internal Color ExtractHtmlColor2(String str, out bool IsColor, bool ForceWhite)
        {
            IsColor = false;
            str = str.Trim();
            if (str == "") return tc.CLR_WHITE;
            IsColor = true;
            // "transparent" is returned as white.
            if (OurCmp(str, "transparent"))
                return ToColor(0xffffff); // use white
            Color c = tc.CLR_WHITE;
            try
            {
                // ColorTranslator.FromHtml accepts #RRGGBB forms and known color names and throws
                // for other text.
                c = ColorTranslator.FromHtml(str);
                if (ForceWhite && IsSameColor(c, tc.CLR_WHITE))
                    c = tc.CLR_WHITE_FORCE;
            }
            catch (System.Exception)
            { //	Try ones we missed
                // When FromHtml throws, OldExtractHtmlColor2 parses the value instead and also
                // sets IsColor.
                c = OldExtractHtmlColor2(str, out IsColor, ForceWhite);
            }
            return c;
        }
    }
}
