/*
 * Packs in-memory XML parts into a ZIP package and supplies the text helpers that fill those
 * parts. Text and raw bytes go through WriteXmlText, WriteXmlParseText and WriteRtfBytes into
 * rtf.ByteBuf, which SwitchXmlBuf swaps in and out of the rtf.XmlBuf slots. CompressXmlBufs then
 * flushes the active slot, deflates or copies every slot into pComp and records its CRC-32. DoZip
 * must run after that, because it reads pComp, CompBufLen and crc to write local headers, data,
 * the central directory and the end record. Smaller helpers build color strings, twip-to-point
 * text, style ids and names, and ISO-style timestamps.
 */
namespace CalvoTia.TE
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Runtime.InteropServices;                            // Dll function calls
    using System.Windows.Forms;
    using System.IO;

    // This module converts RTF to OoXml
    internal partial class CXmo : COp
    {
        #region Private Structs
        #pragma warning disable 0169            // disables the "memember is never used" warning
        /// <summary>
        /// Pack = 1 makes the marshalled layout exactly the 22-byte ZIP end-of-central-directory
        /// record (4+2+2+2+2+4+4+2), with fields in wire order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct StrZipCentralEnd
        {
            internal UInt32 sign;
            internal UInt16 DiskNum;
            internal UInt16 CentralDirDiskNum;
            internal UInt16 NumCentralRecsOnDisk;
            internal UInt16 NumCentralRecsHere;
            internal UInt32 SizeCentralDir;
            internal UInt32 OffsetCentralDir;
            internal UInt16 CommentLength;
            internal byte[] ToByteArray()
            {
                // The struct is marshalled to unmanaged memory and copied out byte by byte, so the
                // bytes come out in host byte order; ZIP's little-endian fields match that on
                // little-endian machines.
                int rawsize = Marshal.SizeOf(this);
                IntPtr buffer = Marshal.AllocCoTaskMem(rawsize + 1);
                Marshal.StructureToPtr(this, buffer, true);
                byte[] rawdatas = new byte[rawsize];
                for (int i = 0; i < rawsize; i++) rawdatas[i] = Marshal.ReadByte(buffer, i);
                Marshal.FreeCoTaskMem(buffer);
                return rawdatas;
            }
        }
        /// <summary>
        /// Packed layout of the fixed 46-byte ZIP central directory file header; DoZip writes the
        /// entry name directly after these bytes, which is why FileNameLen must equal the byte
        /// count of that name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        internal struct StrZipCentral
        {
            internal UInt32 sign;
            internal UInt16 VerMade;
            internal UInt16 VerNeeded;
            internal UInt16 flags;
            internal UInt16 method;
            internal UInt16 time;
            internal UInt16 date;
            internal UInt32 crc;
            internal UInt32 CmpSize;
            internal UInt32 UncmpSize;
            internal UInt16 FileNameLen;
            internal UInt16 ExtraLen;
            internal UInt16 CommentLen;
            internal UInt16 DiskNum;
            internal UInt16 InternalAttrib;
            internal UInt32 ExternalAttrib;
            internal UInt32 OffsetLocalHdr;
            internal byte[] ToByteArray()
            {
                int rawsize = Marshal.SizeOf(this);
                IntPtr buffer = Marshal.AllocCoTaskMem(rawsize + 1);
                Marshal.StructureToPtr(this, buffer, true);
                byte[] rawdatas = new byte[rawsize];
                for (int i = 0; i < rawsize; i++) rawdatas[i] = Marshal.ReadByte(buffer, i);
                Marshal.FreeCoTaskMem(buffer);
                return rawdatas;
            }

        }
        #pragma warning restore 0169            // re-enables the "memember is never used" warning
        #endregion
        #region Internal Functions

        // Get XML color string
        internal string GetXmlHexColorStr(tc.ClsRtfOut rtf,
                                            Color color,            // color
                                            Color AutoColor)        // color that is 'auto'
        {
            // Returns "auto" when the color equals AutoColor; otherwise it prints the low, middle
            // and high bytes of ToColorRef's result in that order. For example, bytes 0x12, 0x34
            // and 0x56 from low to high give "123456".
            int x, y, z;
            int r;
            string s = "";
            if (IsSameColor(color, AutoColor))
            {
                s = "auto";
                return s;
            }
            r = ToColorRef(color);
            x = r & 255;
            y = (r >> 8) & 255;
            z = (r >> 16) & 255;
            s = x.ToString("x2") + y.ToString("x2") + z.ToString("x2");
            return s;
        }

        // Get XML Hilight color string
        internal string GetXmlHilightColorStr(tc.ClsRtfOut rtf,
                                                Color color)           // color
        {

            // Only exact matches of the listed colors get a name, and any other color falls
            // through to "none". Gold is reported as "darkYellow".
            string s = "none";
            if (IsSameColor(color, tc.CLR_BLACK)) s = "black";
            else if (IsSameColor(color, Color.Blue)) s = "blue";
            else if (IsSameColor(color, Color.Cyan)) s = "cyan";
            else if (IsSameColor(color, Color.Green)) s = "green";
            else if (IsSameColor(color, Color.Magenta)) s = "magenta";
            else if (IsSameColor(color, Color.Yellow)) s = "yellow";
            else if (IsSameColor(color, Color.Red)) s = "red";
            else if (IsSameColor(color, tc.CLR_WHITE_FORCE)) s = "white";
            else if (IsSameColor(color, Color.DarkBlue)) s = "darkBlue";
            else if (IsSameColor(color, Color.DarkCyan)) s = "darkCyan";
            else if (IsSameColor(color, Color.DarkGreen)) s = "darkGreen";
            else if (IsSameColor(color, Color.DarkMagenta)) s = "darkMagenta";
            else if (IsSameColor(color, Color.DarkRed)) s = "darkRed";
            else if (IsSameColor(color, Color.Gold)) s = "darkYellow";
            else if (IsSameColor(color, Color.DarkGray)) s = "darkGray";
            else if (IsSameColor(color, Color.LightGray)) s = "lightGray";
            else s = "none";

            return s;
        }

        // Convert number of twips to points, with decimal places
        private string TwipsToPointsDec(
            int val)                    // amount in twips
        {
            int pts;
            string s, m;

            // The sign is stripped first so the integer division and the remainder work on a
            // positive value, and "-" is prefixed to the text.
            if (val < 0)
            {
                m = "-";
                val = -val;
            }
            else m = "";
            // There are 20 twips per point. A whole number of points gets no decimal part: 40
            // gives "2".
            pts = val / 20;
            s = string.Format("{0}", pts);
            m += s;
            if ((pts * 20) != val)
            {
                m += ".";
                pts = val - (pts * 20);
                // The remainder 1..19 maps to hundredths in steps of 5, so two digits are always
                // exact. For example, 25 gives 1 point plus a remainder of 5, and 500/20 = 25, so
                // the result is "1.25". An input of 21 gives "1.05", and -30 gives "-1.50".
                pts = (pts * 100) / 20;

                if (pts < 10) s = string.Format("0{0}", pts);
                else s = string.Format("{0}", pts);
                m += s;
            }
            return m;
        }

        // Make OpenXml style ID
        internal string MakeXmlStyleId(
            tc.ClsRtfOut rtf,
            int sty)                    // index of style
        {
            // Looks up the style's name in e.StyleId by index and reduces it with MakeXmlStyleId2.
            return (MakeXmlStyleId2(rtf, e.StyleId[sty].name));
        }

        // Make Open XML style ID from name
        internal string MakeXmlStyleId2(
            tc.ClsRtfOut rtf,
            string name)                         // style name
        {
            // A null name is treated as empty, which yields an empty id.
            if (name == null) name = "";
            int i, j;
            int len = name.Length;
            char[] c = new char[len + 1];

            // Keeps only ASCII letters and digits, so "Heading 1" becomes "Heading1". The array
            // holds len+1 chars, and j can never exceed len.
            for (i = j = 0; i < name.Length; i++)
            {
                if ((name[i] >= 'a' && name[i] <= 'z') || (name[i] >= 'A' && name[i] <= 'Z') || (name[i] >= '0' && name[i] <= '9'))
                {
                    c[j] = name[i];
                    j++;
                }
            }
            return (new string(c, 0, j));
        }

        // Make XML style name
        internal string MakeXmlStyleName(
            tc.ClsRtfOut rtf,
            int sty)                                        // index of style
        {
            // Works like MakeXmlStyleId2 but also keeps spaces, hyphens and periods, so "Heading
            // 1" stays as it is and "Table (Grid)" becomes "Table Grid". A null name gives "".
            int i, j;
            string s = e.StyleId[sty].name;
            if (s == null) s = "";
            int len = s.Length;
            char[] c = new char[len + 1];

            for (i = j = 0; i < s.Length; i++)
            {
                if ((s[i] >= 'a' && s[i] <= 'z') || (s[i] >= 'A' && s[i] <= 'Z') ||
                     (s[i] >= '0' && s[i] <= '9') || s[i] == ' ' || s[i] == '-' || s[i] == '.')
                {
                    c[j] = s[i];
                    j++;
                }

            }
            return (new string(c, 0, j));
        }




        // Create the final ZIP file with compressed XML buffers
        internal bool DoZip(
            tc.ClsRtfOut rtf)                                  // output block
        {
            // Writes each entry as local header, name and data, then one central record per entry,
            // then the end record. CmpLen is a running byte offset counted from zero, so the
            // archive must be the first thing written to the output. CompressXmlBufs leaves
            // ByteBuf empty, which gives that start.
            int i, j, l;
            int CmpLen;
            tc.StrZip hdr;
            StrZipCentral centryhdr;
            StrZipCentralEnd eehdr;
            byte[] data;
            int CurYearVal;
            DateTime currentDate;

            // Setup the DOS dates
            currentDate = DateTime.Now;

            // Both header types share this single timestamp. Year offset 10, month 3 and day 15
            // give 10<<9 = 5120, plus 3<<5 = 96, plus 15, for a total of 5231.
            CurYearVal = currentDate.Year - 1980;
            UInt16 DosDate = (UInt16)((CurYearVal << 9) +	// Year = 7 bits
                                            (currentDate.Month << 5) +				// Month = 4 bits
                                            currentDate.Day);						// Day = 5 bits

            UInt16 DosTime = (UInt16)((currentDate.Hour << 11) +	// Hour = 5 bits
                                        (currentDate.Minute << 5) +			// Minute = 6 bits
                                        currentDate.Second);					// Second = 5 bits

            // Holds the number of archive bytes written so far; it supplies every local header
            // offset and the position of the central directory.
            CmpLen = 0;

            // Write the local hdr for each buffer, followed by its name and data
            for (i = 0; i < rtf.TotalXmlBufs; i++)
            {
                hdr = new tc.StrZip();
                hdr.sign = 0x04034b50;						// Sign
                hdr.version = 20;									// Version needed to extract (2.0)
                hdr.flags = 2;										// Flags
                // Method 8 means deflate and 0 means stored. This must agree with how
                // CompressXmlBufs filled pComp, which was SsDeflate for compressed buffers and a
                // plain copy for the rest.
                hdr.method = (UInt16)((rtf.XmlBuf[i].compress) ? 8 : 0);
                hdr.time = (UInt16)DosTime;
                hdr.date = (UInt16)DosDate;
                hdr.CmpSize = rtf.XmlBuf[i].CompBufLen;
                // UncmpSize is the used length BufIndex, not the buffer capacity BufLen.
                hdr.UncmpSize = rtf.XmlBuf[i].BufIndex;
                // The name is written one byte per char (see below), so this char count equals the
                // bytes written; only chars below 256 survive the byte cast.
                hdr.FileNameLen = (UInt16)(rtf.XmlBuf[i].name.Length);
                hdr.ExtraLen = 0;
                hdr.crc = rtf.XmlBuf[i].crc;
                // Taken before the header is written, so it points at this entry's local header
                // signature; the central record later repeats it.
                rtf.XmlBuf[i].OffsetLocalHdr = CmpLen;
                data = hdr.ToByteArray();
                WriteRtfBytes(rtf, data, data.Length);
                CmpLen = CmpLen + data.Length;
                if (rtf.XmlBuf[i].name.Length > 0)
                {
                    l = rtf.XmlBuf[i].name.Length;
                    data = new byte[l];
                    for (j = 0; j < l; j++) data[j] = (byte)rtf.XmlBuf[i].name[j];
                    WriteRtfBytes(rtf, data, l);
                    CmpLen = CmpLen + l;
                }

                // Buffers that CompressXmlBufs skipped have a null pComp and a CompBufLen of 0.
                // WriteRtfBytes returns at once for length 0, so such an entry is stored with no
                // data.
                WriteRtfBytes(rtf, rtf.XmlBuf[i].pComp, rtf.XmlBuf[i].CompBufLen);
                CmpLen = CmpLen + rtf.XmlBuf[i].CompBufLen;
            }

            // At the end fill the central directory rec
            int EndDir = CmpLen;

            // The central directory starts at the offset saved in EndDir; the second pass repeats
            // each entry's metadata from the first pass.
            for (i = 0; i < rtf.TotalXmlBufs; i++)
            {
                centryhdr = new StrZipCentral();
                centryhdr.sign = 0x02014b50;						// Sign
                centryhdr.VerMade = 20;								// Version made by (2.0)
                centryhdr.VerNeeded = 20;							// Version needed to extract (2.0)
                centryhdr.flags = 2;									// Flags
                centryhdr.method = (UInt16)((rtf.XmlBuf[i].compress) ? 8 : 0);
                centryhdr.time = DosTime;
                centryhdr.date = DosDate;
                centryhdr.crc = rtf.XmlBuf[i].crc;
                centryhdr.CmpSize = (UInt32)rtf.XmlBuf[i].CompBufLen;
                centryhdr.UncmpSize = (UInt32)rtf.XmlBuf[i].BufIndex;
                centryhdr.FileNameLen = (UInt16)(rtf.XmlBuf[i].name.Length);
                centryhdr.ExtraLen = 0;
                centryhdr.CommentLen = 0;
                centryhdr.DiskNum = 0;
                centryhdr.InternalAttrib = 0;
                centryhdr.ExternalAttrib = 0;
                // This links each central record back to its local header through the offset
                // recorded in the first loop.
                centryhdr.OffsetLocalHdr = (UInt32)rtf.XmlBuf[i].OffsetLocalHdr;

                data = centryhdr.ToByteArray();
                WriteRtfBytes(rtf, data, data.Length);
                CmpLen = CmpLen + data.Length;

                if (rtf.XmlBuf[i].name.Length > 0)
                {
                    l = rtf.XmlBuf[i].name.Length;
                    data = new byte[l];
                    for (j = 0; j < l; j++) data[j] = (byte)rtf.XmlBuf[i].name[j];
                    WriteRtfBytes(rtf, data, l);
                    CmpLen = CmpLen + l;
                }
            }

            // Write out End of Central Directory header
            eehdr = new StrZipCentralEnd();
            eehdr.sign = 0x06054b50;					// EndOfRec sign
            eehdr.DiskNum = 0;
            eehdr.CentralDirDiskNum = 0;
            // Single-disk archive: the record count on this disk and the total record count are
            // the same number.
            eehdr.NumCentralRecsOnDisk = (UInt16)rtf.TotalXmlBufs;
            eehdr.NumCentralRecsHere = (UInt16)rtf.TotalXmlBufs;
            // The central directory size is the number of bytes the second loop added after
            // EndDir.
            eehdr.SizeCentralDir = (UInt32)(CmpLen - EndDir);
            eehdr.OffsetCentralDir = (UInt32)EndDir;
            eehdr.CommentLength = 0;
            data = eehdr.ToByteArray();
            WriteRtfBytes(rtf, data, data.Length);

            // For memory output, ReAlloc is called with BufIndex, the exact number of archive
            // bytes written; file output needs no such step.
            if (rtf.bFile == null) rtf.ByteBuf = ReAlloc(rtf.ByteBuf, rtf.BufIndex);
            return (true);
        }



        // Now compress all the XML bufs
        internal bool CompressXmlBufs(
            tc.ClsRtfOut rtf)                                  // output block
        {
            int i, j;
            int n;
            UInt32 crc;
            UInt32 crct32val;
            byte c;
            UInt32[] CrcTable;

            // Moves the active buffer's bytes into its XmlBuf slot. Passing -1 makes no slot
            // current and leaves ByteBuf null with BufIndex 0, which gives DoZip an empty output.
            SwitchXmlBuf(rtf, -1);	// Flush current buf without creating any new ones

            // Set up for crc calc
            CrcTable = new UInt32[256];
            // This is the reflected CRC-32 polynomial used by ZIP, and the table is built the same
            // way as in CalcCrc32.
            crct32val = 0xedb88320;
            for (n = 0; n <= 255; n++)
            {
                crc = (uint)n;
                for (i = 8; i > 0; --i)
                {
                    if ((crc & 1) == 1)
                        crc = (crc >> 1) ^ crct32val;
                    else
                        crc >>= 1;
                }
                CrcTable[n] = crc;
            }

            for (i = 0; i < rtf.TotalXmlBufs; i++)
            {
                // Cleared first so skipped buffers end up with no data for DoZip.
                rtf.XmlBuf[i].pComp = null;
                rtf.XmlBuf[i].CompBufLen = 0;

                // Null or empty buffers are skipped, so pComp stays null and CompBufLen stays 0.
                if (rtf.XmlBuf[i].buf == null || rtf.XmlBuf[i].BufIndex == 0) continue;

                if (rtf.XmlBuf[i].compress)
                {
                    // SsDeflate returns the deflated bytes and sets CompBufLen through its out
                    // parameter.
                    rtf.XmlBuf[i].pComp = SsDeflate(rtf.XmlBuf[i].buf, rtf.XmlBuf[i].BufIndex, out rtf.XmlBuf[i].CompBufLen, rtf.XmlBuf[i].HiComp);
                }
                else
                {
                    // Only BufIndex bytes are copied, because buf can be longer than its used part
                    // (BufLen is the capacity).
                    rtf.XmlBuf[i].pComp = new byte[rtf.XmlBuf[i].BufIndex];
                    Array.Copy(rtf.XmlBuf[i].buf, rtf.XmlBuf[i].pComp, rtf.XmlBuf[i].BufIndex);
                    rtf.XmlBuf[i].CompBufLen = rtf.XmlBuf[i].BufIndex;
                }

                // Now compute the CRC of the uncompressed buf
                j = rtf.XmlBuf[i].BufIndex;
                // ZIP needs the CRC of the uncompressed bytes. It starts at 0xffffffff and is
                // inverted at the end.
                crc = 0xffffffff;
                for (n = 0; n < j; n++)
                {
                    c = (byte)(rtf.XmlBuf[i].buf[n]);
                    crc = CrcTable[((crc) ^ (c)) & 255] ^ (crc >> 8);
                }
                crc = ~crc;
                rtf.XmlBuf[i].crc = crc;

                // Drops the source data after compression. A second call finds buf null and leaves
                // every entry empty.
                rtf.XmlBuf[i].buf = null;

            }



            return true;
        }




        // Reverse the bytes in a DWORD
        internal UInt32 XmlReverseDWord(
            UInt32 val)                             // value
        {
            // Swaps the bytes inside each 16-bit half and then swaps the halves, giving a full
            // byte reversal. For example, 0x11223344 becomes halves 0x4433 and 0x2211, and the
            // result is 0x44332211.
            UInt16 w, w1;
            byte lo, hi;

            w = (UInt16)(val & 0xffff);
            w1 = (UInt16)(val >> 16);

            lo = (byte)(w & 0xff);
            hi = (byte)(w >> 8);
            w = (UInt16)((lo << 8) | hi);

            lo = (byte)(w1 & 0xff);
            hi = (byte)(w1 >> 8);
            w1 = (UInt16)((lo << 8) | hi);

            val = (((UInt32)w) << 16) + w1;

            return val;
        }


        // Compute a CRC32
        private UInt32 CalcCrc32(
            byte[] buf,                                 // data buffer
            int BufSize)                                // length of data
        {
            // Builds its own CRC-32 table on each call and processes the first BufSize bytes. With
            // BufSize 0 the start value 0xffffffff is just inverted, so the result is 0.
            UInt32 Crc;
            UInt32 crct32val;
            UInt32 crc;
            UInt32[] CrcTable;
            UInt32 n, i;

            CrcTable = new UInt32[256];
            crct32val = 0xedb88320;
            Crc = 0xffffffff;
            for (n = 0; n <= 255; n++)
            {

                crc = (UInt32)n;
                for (i = 8; i > 0; --i)
                {
                    if ((crc & 1) == 1)
                        crc = (crc >> 1) ^ crct32val;
                    else
                        crc >>= 1;
                }
                CrcTable[n] = crc;

            }
            for (n = 0; n < BufSize; n++)
            {
                byte c = (byte)(buf[n]);
                Crc = CrcTable[((Crc) ^ (c)) & 255] ^ (Crc >> 8);
            }
            Crc = ~Crc;
            return (Crc);

        }

        // Write the common xmlns declarations
        internal bool WriteCommonXmlns(
            tc.ClsRtfOut rtf)                 // rtf out descriptor
        {
            string s;

            // Each declaration is written without escaping and ends with a space, so the next
            // attribute or the closing text can follow directly inside the start tag the caller
            // has opened.
            s = "xmlns:ve=\"http://schemas.openxmlformats.org/markup-compatibility/2006\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:o=\"urn:schemas-microsoft-com:office:office\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:v=\"urn:schemas-microsoft-com:vml\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:w10=\"urn:schemas-microsoft-com:office:word\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:w15=\"http://schemas.microsoft.com/office/word/2012/wordml\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" ";
            WriteXmlText(rtf, s);

            s = "xmlns:wne=\"http://schemas.microsoft.com/office/word/2006/wordml\" ";
            WriteXmlText(rtf, s);



            return (true);
        }

        // switch an XML buf
        internal bool SwitchXmlBuf(
            tc.ClsRtfOut rtf,                  // output block
            int NewBuf)                     // buffer to switch to (-1 to just flush)
        {
            // Detaches the active buffer: pending line text is flushed first, then ByteBuf, BufLen
            // and BufIndex are stored in the slot. The slot and ByteBuf share the same array, so
            // ByteBuf is set to null afterwards.
            if (rtf.CurXmlBuf >= 0)
            {
                int i = rtf.CurXmlBuf;

                if (rtf.TextLen > 0)
                {
                    int sav;

                    sav = rtf.flags;
                    // Bit 2048 is set only for the flush call. The saved flags are restored
                    // afterwards so the bit does not carry into later writes.
                    rtf.flags |= 2048;
                    rtfw.FlushRtfLine(rtf);
                    rtf.flags = sav;
                }

                rtf.XmlBuf[i].buf = rtf.ByteBuf;
                rtf.XmlBuf[i].BufLen = rtf.BufLen;
                rtf.XmlBuf[i].BufIndex = rtf.BufIndex;
                rtf.ByteBuf = null;
                rtf.BufLen = rtf.BufIndex = 0;
                rtf.CurXmlBuf = -1;
            }



            // Loads the target slot's array and write position, so later writes append where that
            // buffer left off. NewBuf must be a valid slot, usually one prepared by AllocXmlBuf.
            if (NewBuf >= 0)
            {
                rtf.ByteBuf = rtf.XmlBuf[NewBuf].buf;
                rtf.BufLen = rtf.XmlBuf[NewBuf].BufLen;
                rtf.BufIndex = rtf.XmlBuf[NewBuf].BufIndex;
            }

            rtf.CurXmlBuf = NewBuf;

            return (true);
        }


        // Print a date/time as XML
        internal string FormatXmlDateTime(
            tc.ClsRtfOut rtf,              // rtf out desc
            tc.ClsDateTime dt)             // date struct
        {
            string s;
            string m;

            // A null date means the current local time.
            if (dt == null)
            {
                dt = new tc.ClsDateTime();
                dt.dt = DateTime.Now;
            }

            DateTime dat = dt.dt;

            // The output has the form year-month-dayThour:minute:second with zero padding and no
            // time zone, so year 5 would print as "0005".
            s = dat.Year.ToString("d4") + "-" + dat.Month.ToString("d2") + "-" + dat.Day.ToString("d2") + "T";
            m = dat.Hour.ToString("d2") + ":" + dat.Minute.ToString("d2") + ":" + dat.Second.ToString("d2");
            s = s + m;

            return s;
        }



        // Allocate an output buffer
        internal bool AllocXmlBuf(
            tc.ClsRtfOut rtf,              // output block
            int CurBuf,                 // buffer number
            int InitSize)               // initial size
        {
            // Replaces any existing array in the slot with a new empty one of InitSize bytes. It
            // does not make the slot current; SwitchXmlBuf does that.
            rtf.XmlBuf[CurBuf].BufLen = InitSize;
            rtf.XmlBuf[CurBuf].buf = new byte[InitSize];
            rtf.XmlBuf[CurBuf].BufIndex = 0;

            return true;
        }

        // Expand the XML buffer input table
        internal bool ExpandXmlBufTable(
            tc.ClsRtfOut rtf)                      // output desc
        {
            int i;
            int n = rtf.TotalXmlBufs;
            tc.ClsXmlBuf[] sav;

            sav = rtf.XmlBuf;
            // Capacity grows by 5, and the array has MaxXmlBufs+1 entries. For example, with Max
            // 10 and Total 10 the new Max is 15 and the array has 16 entries: entries 0-9 are
            // copied as references and 10-15 are new objects.
            rtf.MaxXmlBufs += 5;
            if (rtf.MaxXmlBufs < rtf.TotalXmlBufs) rtf.MaxXmlBufs = rtf.TotalXmlBufs + 5;
            rtf.XmlBuf = new tc.ClsXmlBuf[rtf.MaxXmlBufs + 1];
            Array.Copy(sav, rtf.XmlBuf, n);
            for (i = n; i < rtf.MaxXmlBufs + 1; i++)
                rtf.XmlBuf[i] = new tc.ClsXmlBuf();

            return true;
        }

        // Write text to the XmlBuf, with <>&
        // converted for XML parsing
        internal bool WriteXmlParseText(
            tc.ClsRtfOut rtf,              // rtf output block
            string text)            // utf-8 format text with all printable ASCII chars
        {
            int i;
            byte[] buf;
            UTF8Encoding utf8;
            int len;

            // First, convert to UTF8 buf;
            utf8 = new UTF8Encoding();
            // Escaping works on the UTF-8 bytes. Every byte of a multi-byte sequence is 0x80 or
            // above, so none can be mistaken for '<', '>' or '&'.
            buf = utf8.GetBytes(text);
            len = buf.Length;
            // Empty text returns true before any flag is touched.
            if (len <= 0) return true;

            rtf.flags |= 2080;
            for (i = 0; i < len; i++)
            {
                byte c;

                c = buf[i];
                // WriteXmlText sets and clears flag 2080 itself, which is why the plain-byte
                // branch sets the flag again before each PutXmlByte.
                if (c == '<') WriteXmlText(rtf, "&lt;");
                else if (c == '>') WriteXmlText(rtf, "&gt;");
                else if (c == '&') WriteXmlText(rtf, "&amp;");
                else
                {
                    rtf.flags |= 2080;
                    if (!PutXmlByte(rtf, c)) return false;
                    rtf.flags = tc.ResetUintFlag(ref rtf.flags, 2080);
                }
            }
            rtf.flags = tc.ResetUintFlag(ref rtf.flags, 2080);
            return true;
        }


        // Write text to the XmlBuf
        internal bool WriteXmlText(
            tc.ClsRtfOut rtf,              // rtf output block
            string text)            // utf-8 format text with all printable ASCII chars
        {
            int i;
            byte[] buf;
            UTF8Encoding utf8;
            int len;

            // First, convert to UTF8 buf;
            utf8 = new UTF8Encoding();
            // Each UTF-8 byte goes through PutXmlByte with flag 2080 set. A failing byte stops the
            // write and returns false.
            buf = utf8.GetBytes(text);
            len = buf.Length;
            if (len <= 0) return true;

            rtf.flags |= 2080;
            for (i = 0; i < len; i++)
            {
                if (!PutXmlByte(rtf, (byte)buf[i])) return false;
            }
            rtf.flags = tc.ResetUintFlag(ref rtf.flags, 2080);
            return true;
        }


        // Write raw bytes to a file or mem block
        internal bool WriteRtfBytes(
            tc.ClsRtfOut rtf,
            byte[] pMem,         // memory block
            int len)                // size
        {
            int k;
            byte[] s;

            // A zero length returns at once, so TextLen and SpacePending are left as they were.
            if (len == 0) return true;

            // If output to memory, resize the buffer if necessary

            if (rtf.bFile != null)
            {
                try
                {
                    s = new byte[len];
                    for (k = 0; k < len; k++) s[k] = (byte)pMem[k];
                    // For file output, the first len bytes are copied into an array of exactly
                    // that size before writing. Any exception is turned into error 31.
                    rtf.bFile.Write(s);
                }
                catch (Exception)
                {
                    return (PrintError(31, "WriteRtfBytes"));
                }

            }
            else
            {
                // See if buffer has more room left
                if (rtf.BufIndex + len > rtf.BufLen)
                {
                    // Grows by 25%, or to the exact size needed if that is larger. With BufLen
                    // 100, BufIndex 90 and len 40, the 25% step gives 125, which is below 130, so
                    // BufLen becomes 130. An initial BufLen of 0 always jumps to the needed size.
                    rtf.BufLen = rtf.BufLen + (rtf.BufLen / 4);			// Add 25%
                    if (rtf.BufLen < (rtf.BufIndex + len)) rtf.BufLen = rtf.BufIndex + len;
                    rtf.ByteBuf = ReAlloc(rtf.ByteBuf, rtf.BufLen);
                }

                for (k = 0; k < len; k++) rtf.ByteBuf[rtf.BufIndex + k] = (byte)pMem[k];
                rtf.BufIndex = rtf.BufIndex + len;
            }

            // After any non-empty write, TextLen and SpacePending are reset.
            rtf.TextLen = 0;
            rtf.SpacePending = false;

            return true;

        }

        //  Determine if anything has changed in the RTF processor
        internal bool XmlRepaginationNeeded()
        {
            int i;
            int len;
            char[] buf;
            char c;

            // Returns true at the first non-empty line that ends in the paragraph or cell char and
            // whose flags fail the False test on bit 2. Empty lines are skipped, and if no line
            // matches the result is false.
            for (i = 0; i < e.TotalLines; i++)
            {
                len = e.text[i].len;
                if (len <= 0) continue;
                buf = e.text[i].txt;
                c = buf[len - 1];
                if ((c == e.ParaChar || c == e.CellChar) && False(e.text[i].flags & 2)) return true;
            }

            return false;
        }

        internal Byte[] SsDeflate(
            Byte[] InBuf,                   // source buf
            int InLen,                      // input length
            out int OutLen,                 // returned out buf len
            bool HiComp)                    // if comp should be maximum
        {
            Byte[] OutBuf = null;

            MemoryStream str = new MemoryStream();
            // DeflateStream writes raw deflate data with no zlib header, which is what ZIP method
            // 8 expects. leaveOpen is true so the MemoryStream can still be read after Close.
            System.IO.Compression.DeflateStream outfile = new System.IO.Compression.DeflateStream(str, System.IO.Compression.CompressionMode.Compress, true);

            outfile.Write(InBuf, 0, InLen);
            outfile.Flush();
            // Close finishes the compressed stream, so str.Length is final only after this call.
            outfile.Close();

            OutLen = (int)str.Length;
            OutBuf = new byte[OutLen];
            str.Position = 0;
            // Rewinds the stream and reads the whole compressed result into an array of exactly
            // OutLen bytes.
            str.Read(OutBuf, 0, OutLen);
            str.Close();

            return OutBuf;
        }

        #endregion

    }
}
