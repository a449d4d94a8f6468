/*
 * Reads Word XML field instructions, form-field data, the font table and numbering definitions
 * into the RTF reader state carried by a tc.ClsRtf object. DoXmlFieldInst2 splits instruction text
 * into a keyword and its arguments and sets FieldId and FieldCode; FixXmlFieldInst then trims
 * switches from that code, and InsertXmlFieldName emits a merge field name in braces.
 * DoXmlFormField fills rtf.RtfPict.form from w:ffData children. ReadXmlFontTable appends one entry
 * per w:font and can load embedded font data. DoXmlListTable routes w:abstractNum and w:num
 * content to DoXmlListDef and DoXmlListOr; XmgFlags bits on pushed group levels mark which handler
 * owns the elements that follow.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using tc = CalvoTia.TE;

namespace CalvoTia.TE
{
  internal partial class CXml : COp {
    /// <summary>
    /// Handles one piece of field instruction text. While FieldId is 0, the text is parsed as a new
    /// instruction: leading spaces are dropped, the first word becomes the command and the rest the
    /// arguments. Once FieldId is set, later pieces are appended to FieldCode, so an instruction
    /// split across several runs is joined back together. It always returns true.
    /// </summary>
    internal bool DoXmlFieldInst2(tc.ClsRtf rtf, string str, bool FixIt) {
      string cmd, s, y, FieldText;
      int i, j;
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;

      // Only a top-level field is handled, and only outside its result part.
      if(rtf.FieldCount != 1 || rtf.InFieldResult) return true;

      if(str.Length == 0) return true;

      // With FieldId 2 the text is discarded, but the call still falls through to the append
      // branch and so still marks the instruction as found.
      if(rtf.FieldId == 2)
        str = "";

      rtf.FieldInstTextFound = true;

      // First piece of an instruction. FieldText keeps the untrimmed input for commands that store
      // the whole instruction.
      if(rtf.FieldId == 0) {
        rtf.FieldCode = null;

        FieldText = str;

        s = str;

        // An all-space string leaves i equal to j and is ignored. Any other string starts cmd with
        // a non-space character, so cmd[0] below is always valid.
        for(i = 0, j = s.Length; i < j; i++)
          if(s[i] != ' ')
            break;

        if(i == j)
          return true;

        str = s.Substring(i);

        s = str;

        // cmd ends at the first space. For " PAGE \* MERGEFORMAT" this gives cmd "PAGE" and y "\*
        // MERGEFORMAT".
        for(i = 0, j = s.Length; i < j; i++)
          if(s[i] == ' ')
            break;

        cmd = s.Substring(0, i);

        // A trailing single space or no space at all leaves the argument string empty.
        if(i + 1 < j)
          y = s.Substring(i + 1);
        else
          y = "";

        // Commands are compared with strcmpi. TOC counts here only outside HtmlMode, so in
        // HtmlMode it falls to the generic branch below.
        if( (strcmpi(cmd, "TOC") == 0 && !e.HtmlMode) ||
            strcmpi(cmd, "PAGE") == 0 ||
            strcmpi(cmd, "NUMPAGES") == 0 ||
            strcmpi(cmd, "SECTIONPAGES") == 0 ||
            strcmpi(cmd, "TC") == 0 ||
            strcmpi(cmd, "XE") == 0 ||
            strcmpi(cmd, "TIME") == 0 ||
            strcmpi(cmd, "DATE") == 0 ||
            strcmpi(cmd, "PRINTDATE") == 0 ||
            strcmpi(cmd, "LISTNUM") == 0 ||
            strcmpi(cmd, "PAGEREF") == 0 ||
            strcmpi(cmd, "REF") == 0 ||
            strcmpi(cmd, "SEQ") == 0 ||
            strcmpi(cmd, "AUTONUMLGL") == 0 ||
            strcmpi(cmd, "HYPERLINK") == 0 ||
            strcmpi(cmd, "FILENAME") == 0 ||
            strcmpi(cmd, "DOCPROPERTY") == 0 ||
            cmd[0] == '=') {
          // A formula keeps its own text in front of the arguments. "=SUM(A1)" with no space gives
          // FieldCode "=SUM(A1) ", while a named command keeps only its arguments, such as "\*
          // MERGEFORMAT" for PAGE.
          if(cmd[0] == '=')
            rtf.FieldCode = cmd + " " + y;
          else
            rtf.FieldCode = y;
          if(strcmpi(cmd, "TOC") == 0)
            rtf.FieldId = 9;
          else if(strcmpi(cmd, "LISTNUM") == 0)
            rtf.FieldId = 11;
          else if(strcmpi(cmd, "AUTONUMLGL") == 0)
            rtf.FieldId = 12;
          else if(strcmpi(cmd, "HYPERLINK") == 0)
            rtf.FieldId = 14;
          else if(strcmpi(cmd, "PAGEREF") == 0)
            rtf.FieldId = 16;
          else if(strcmpi(cmd, "REF") == 0)
            rtf.FieldId = 19;
          else if(strcmpi(cmd, "DATE") == 0)
            rtf.FieldId = 8;
          else if(strcmpi(cmd, "TIME") == 0)
            rtf.FieldId = 25;
          else if(strcmpi(cmd, "PRINTDATE") == 0)
            rtf.FieldId = 10;
          else if(strcmpi(cmd, "PAGE") == 0)
            rtf.FieldId = 1;
          else if(strcmpi(cmd, "NUMPAGES") == 0)
            rtf.FieldId = 5;
          else if(strcmpi(cmd, "SECTIONPAGES") == 0)
            rtf.FieldId = 17;
          else if(strcmpi(cmd, "TC") == 0)
            rtf.FieldId = 13;
          else if(strcmpi(cmd, "XE") == 0)
            rtf.FieldId = 15;
          else if(strcmpi(cmd, "SEQ") == 0)
            rtf.FieldId = 21;
          else if(strcmpi(cmd, "FILENAME") == 0)
            rtf.FieldId = 22;
          else if(strcmpi(cmd, "DOCPROPERTY") == 0)
            rtf.FieldId = 24;
          else if(cmd[0] == '=')
            rtf.FieldId = 23;
        }
        else if(strcmpi(cmd, "SYMBOL") == 0) {
        }
        else if(strcmpi(cmd, "INCLUDEPICTURE") == 0) {
          // The arguments go through StripSlashes, and the result, reused as cmd, is passed on as
          // the linked picture name.
          StripSlashes(y, out cmd);
          ReadRtfLinkedPicture(rtf, cmd);
        }
        else {
          // Each list ends in a comma and is tested with a substring search on cmd plus ",". A
          // command found in any of these lists leaves FieldId at 0 and FieldCode null.
          string BuiltinExceptions = "CREATEDATE,EDITTIME,SAVEDATE,COMPARE,DOCVARIABLE,GOTOBUTTON,IF,MACROBUTTON,PRINT,";
          string DocInfoExceptions = "AUTHOR,COMMENTS,DOCPROPERTY,FILENAME,FILESIZE,INFO,KEYWORDS,LASTSAVEDBY,NUMCHARS,NUMWORDS,SUBJECT,";
          string MergeInfoExceptions = "TEMPLATE,TITLE,ADVANCE,EQ,INDEX,RD,TA,TOA,AUTOTEXT,AUTOTEXTLIST,INCLUDETEXT,LINK,NOTEREF,QUOTE,STYLEREF,";
          string ProgInheritExceptions = "ADDRESSBLOCK,ASK,COMPARE,DATABASE,FILLIN,GREETINGLINE,IF,MERGEREC,MERGESEQ,NEXT,NEXTIF,SET,SKIPIF,";
          string NoValExceptions = "AUTONUM,AUTONUMOUT,BARCODE,REVNUM,SECTION,USERADDRESS,USERINITIALS,USERNAME,";

          s = cmd;
          s += ",";

          // Commands that start with a quote or backslash are also skipped.
          if(cmd.Length > 0 && cmd[0] != '"' && cmd[0] != '\'' && cmd[0] != '\\' &&
              BuiltinExceptions.IndexOf(s) < 0 &&
              DocInfoExceptions.IndexOf(s) < 0 &&
              MergeInfoExceptions.IndexOf(s) < 0 &&
              ProgInheritExceptions.IndexOf(s) < 0 &&
              NoValExceptions.IndexOf(s) < 0) {
            // Any other command, for example "MERGEFIELD Name", is stored as FieldId 6 with the
            // full untrimmed instruction text.
            rtf.FieldId = 6;
            rtf.FieldCode = FieldText;
          }
        }
      }
      else {
        // Continuation of an instruction: the new piece is appended to what was collected so far.
        y = "";
        if(rtf.FieldCode != null) {
          y = rtf.FieldCode;
          rtf.FieldCode = null;
        }
        y += str;
        rtf.FieldCode = y;
      }

      // FixIt runs the cleanup on the current FieldCode right away. Otherwise the caller can run
      // FixXmlFieldInst later.
      if(FixIt)
        FixXmlFieldInst(rtf);

      return true;
    }
    // end of function

    internal bool FixXmlFieldInst(tc.ClsRtf rtf) {
      // Rewrites the collected FieldCode for the current FieldId: leading spaces are trimmed, and
      // for date and time fields only the format picture is kept. FieldCode is cleared first and
      // set again only at the end, so an early false return leaves it null.
      if(rtf.FieldCode == null)
        return true;

      string str, cmd;

      str = rtf.FieldCode;

      rtf.FieldCode = null;

      cmd = str;

      int i, j;

      for(i = 0, j = cmd.Length; i < j; i++)
        if(cmd[i] != ' ')
          break;

      str = cmd.Substring(i);

      // Example: ` \@ "dd/MM/yyyy"` becomes `"dd/MM/yyyy"` after the switch and the spaces behind
      // it are dropped, and ExtractQuotedText then handles the quoted part.
      if(rtf.FieldId == 8 || rtf.FieldId == 25 || rtf.FieldId == 10) { // DATE, TIME, PRINTDATE
        if(str.Length >= 2 && str[0] == '\\' && str[1] == '@') {
          cmd = str;

          for(i = 2, j = cmd.Length; i < j; i++)
            if(cmd[i] != ' ')
              break;

          str = cmd.Substring(i);
        }

        if(str.Length > 0 && str[0] == '"')
          str = ExtractQuotedText(str);
      }
      else if(rtf.FieldId == 9) { // TOC
        // For a TOC at the first line, or after a line whose flags bit 1 is clear, a paragraph
        // character is sent as plain text first. FieldId is set to 0 for that send and put back to
        // 9 afterwards.
        if(e.CurLine == 0 || False(e.text[e.CurLine - 1].flags & 1)) {
          if(!rtf.InFieldResult) {
            rtf.FieldId = 0;  // text

            rtf.OutBuf = rtf.OutBuf + e.ParaChar;

            rtf.OutBufLen++;

            if(!SendRtfText(rtf))
              return false;
          }

          rtf.FieldId = 9;
        }
      }

      rtf.FieldCode = str;

      return true;
    }
    // end of function

    internal bool InsertXmlFieldName(tc.ClsRtf rtf) {
      // Writes a merge field name to the output as three sends: "{", the name, then "}". Style bit
      // 512 is added to the group only while the braces are sent, and the saved style is restored
      // after each one. The field ends with FieldId 7 and FieldCode null.
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;
      int style; style = grp[g].style;
      string FieldName; FieldName = "";

      if(rtf.FieldCode != null) {
        // The prefix is removed only when it sits at the very start and matches case-sensitively.
        // "MERGEFIELD  Customer " gives the name "Customer" after Trim.
        string merg = "MERGEFIELD ";
        if(rtf.FieldCode.IndexOf(merg) == 0)
          rtf.FieldCode = rtf.FieldCode.Substring(merg.Length);

        FieldName = rtf.FieldCode.Trim();
      }

      // With no FieldCode the name is empty, so the middle send carries an empty string.
      rtf.FieldCode = null;

      grp[g].style |= 512;
      rtf.OutBuf = "{";
      rtf.OutBufLen = rtf.OutBuf.Length;

      if(!SendRtfText(rtf))
        return false;

      grp[g].style = style;

      if(FieldName != null)
        rtf.OutBuf = FieldName;
      rtf.OutBufLen = rtf.OutBuf.Length;

      if(!SendRtfText(rtf))
        return false;

      rtf.FieldCode = null;

      grp[g].style |= 512;
      rtf.OutBuf = "}";
      rtf.OutBufLen = rtf.OutBuf.Length;

      if(!SendRtfText(rtf))
        return false;

      rtf.FieldId = 7;
      grp[g].style = style;

      return true;
    }
    // end of function

    internal bool DoXmlFormField(tc.ClsRtf rtf, bool begin, string ele, int EleLen) {
      // Handles form-field elements inside w:ffData. Child elements act only on their start tag,
      // and only while XmgFlags2 bit 131072 is set on the current group; their values go into
      // rtf.RtfPict and its form. The closing w:ffData tag hands the collected data to
      // ReadRtfFormField2 and clears that bit.
      string str; 
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;
      tc.ClsForm form; form = rtf.RtfPict.form;

      if(!begin && XmlCmp(ele, EleLen, "w:ffdata")) {
        // The field's group is the parent level, clamped to 0 at the outermost level.
        grp[g].FieldGroup = g - 1;

        if(grp[g].FieldGroup < 0)
          grp[g].FieldGroup = 0;

        ReadRtfFormField2(rtf, ref rtf.RtfPict);

        tc.ResetUintFlag(ref grp[g].XmgFlags2, 131072);
        return true;
      }

      // Groups marked with XmgFlags bit 2048 are skipped entirely.
      if(0 != (grp[g].XmgFlags & 2048)) return true;

      if(XmlCmp(ele, EleLen, "w:textInput")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          rtf.RtfPict.FormId = 2;  // FF_TEXT

          // The new text field gets an id one above the largest AuxId among fonts with FieldId 2,
          // and never below 5001. For example, existing ids 5001 and 5003 give 5004.
          int ImgId = 5001;

          for(int k = 0; k < e.TotalFonts; k++) {
            if(e.TerFont[k].FieldId == 2 && e.TerFont[k].AuxId >= ImgId)
              ImgId = e.TerFont[k].AuxId + 1;
          }

          rtf.FieldAuxId = ImgId;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:checkBox")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          rtf.RtfPict.FormId = 3;  // FF_CHECKBOX
          form.CtlClass = "CheckBox";
        }
      }
      else if(XmlCmp(ele, EleLen, "w:ddList")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          rtf.RtfPict.FormId = 4; // FF_DROPDOWN
          form.CtlClass = "ComboBox";
        }
      }
      else if(XmlCmp(ele, EleLen, "w:result")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          if(XmlAttribQ(rtf, "w:val", out str))
            form.InitNum = ToInt(str);
        }
      }
      else if(XmlCmp(ele, EleLen, "w:listEntry")) {
        // List entries are joined with "|" and counted. "Red" then "Green" gives "Red|Green" with
        // ListCount 2.
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          if(XmlAttribQ(rtf, "w:val", out str)) {
            if(form.ListItems == null)
              form.ListItems = "";
            if(form.ListItems.Length > 0)
              form.ListItems += "|";
            form.ListItems += str;
            form.ListCount++;
          }
        }
      }
      else if(XmlCmp(ele, EleLen, "w:default")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          if(XmlAttribQ(rtf, "w:val", out str)) {
            // A default is taken as text for a text field. For any other form type it is parsed as
            // a number.
            if(rtf.RtfPict.FormId == 2)  // FF_TEXT
              form.InitText = str;
            else  // FF_DROPDOWN
              form.InitNum = ToInt(str);
          }
        }
      }
      else if(XmlCmp(ele, EleLen, "w:maxLength")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          if(XmlAttribQ(rtf, "w:val", out str))
            form.MaxLen = ToInt(str);
        }
      }
      else if(XmlCmp(ele, EleLen, "w:name")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          if(XmlAttribQ(rtf, "w:val", out str))
            form.name = str;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:checked")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          form.InitNum = (XmlAttribVal(rtf) ? 1: 0);
        }
      }
      else if(XmlCmp(ele, EleLen, "w:sizeAuto")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          // A true sizeAuto gives CheckBoxType 0, and a false one gives 1.
          form.CheckBoxType = (XmlAttribVal(rtf) ? 0 : 1);
        }
      }
      else if(XmlCmp(ele, EleLen, "w:size")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          // The size value is multiplied by 20, so 20 becomes 400.
          if(XmlAttribQ(rtf, "w:val", out str))
            form.CheckBoxSize = ToInt(str) * 20;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:enabled")) {
        if(begin && 0 != (grp[g].XmgFlags2 & 131072)) {
          // A disabled field is stored as protected.
          form.IsProtected = !XmlAttribVal(rtf);
        }
      }

      return true;
    }
    // end of function

    internal bool ReadXmlFontTable(tc.ClsRtf rtf, bool begin, string ele, int EleLen) {
      // Builds rtf.font one w:font element at a time. The start tag claims slot TotalRtfFonts and
      // sets XmgFlags bit 32, and child elements fill that slot while the bit is set. The end tag
      // commits the slot by incrementing TotalRtfFonts and clears the bit. Entries are copied out,
      // changed and stored back into the array.
      string s;
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;
      int i;
      tc.StrRtfFont font;

      if(XmlCmp(ele, EleLen, "w:font")) {
        if(begin) {
          // The array grows in steps of 20, with one spare element: 21, then 41, and so on. The
          // slot about to be filled is therefore always inside the array.
          if(rtf.MaxRtfFonts == 0) {
            rtf.MaxRtfFonts = 20;

            rtf.font = new tc.StrRtfFont[rtf.MaxRtfFonts + 1];

            rtf.TotalRtfFonts = 0;
          }
          else if(!(rtf.TotalRtfFonts < rtf.MaxRtfFonts)) {
            rtf.MaxRtfFonts += 20;

            rtf.font = base.ReAlloc(rtf.font, rtf.MaxRtfFonts + 1);
          }

          if(XmlAttrib(rtf, "name", out s))
            rtf.font[rtf.TotalRtfFonts].name = s;

          grp[g].XmgFlags |= 32;
        }
        else {
          font = rtf.font[rtf.TotalRtfFonts];

          // A symbol character set (2) on Arial or Times New Roman is changed to 0.
          if(font.CharSet == 2) {  // FS_SYMBOL
            if(strcmpi(font.name, "Arial") == 0)
              font.CharSet = 0;
            if(strcmpi(font.name, "Times New Roman") == 0)
              font.CharSet = 0;
          }

          rtf.font[rtf.TotalRtfFonts] = font;

          rtf.TotalRtfFonts++;

          tc.ResetUintFlag(ref grp[g].XmgFlags, 32);
        }
      }
      else {
        if(0 != (grp[g].XmgFlags & 32)) {
          font = rtf.font[rtf.TotalRtfFonts];

          if(XmlCmp(ele, EleLen, "w:charset")) {
            if(begin && XmlAttrib(rtf, "val", out s))
              font.CharSet = HexToDec(s);
          }
          else if(XmlCmp(ele, EleLen, "w:family")) {
            if(begin && XmlAttrib(rtf, "val", out s)) {
              font.family = s;

              if(strcmpi(font.family, "Decorative") == 0)
                font.family = "decor";
            }
          }
          else if(XmlCmp(ele, EleLen, "w:embedRegular")) {
            // An embedded regular face is looked up by matching its r:id against the relationships
            // collected by UpdateXmlRels, ignoring case. Nothing happens when no relationship
            // matches.
            if(begin && XmlAttribQ(rtf, "r:id", out s)) {
              UpdateXmlRels(rtf);

              for(i = 0; i < rtf.TotalXmlRels; i++)
                if(strcmpi(rtf.rels[i].ResId, s) == 0)
                  break;

              if(i < rtf.TotalXmlRels) {
                bool IsZipped; IsZipped = false;
                int hMemRes; hMemRes = 0;
                string skStr;
                int skStrLen, skLen;

                byte[] data; data = GetXmlFileData(rtf.InputType,
                  rtf.file, rtf.XmlBuf, rtf.BufLen,
                  rtf.rels[i].target, out IsZipped);

                if(XmlAttribQ(rtf, "w:fontKey", out skStr)) {
                  Guid NimbusObfuscator = new Guid(skStr);
                  byte[] NimbusArray; NimbusArray = new byte[16];

                  skStrLen = 0;
                  skLen = 0;

                  // Reads the key string two hex digits at a time, skipping braces and dashes,
                  // into up to 16 bytes in the order they are written.
                  for(; ; ) {
                    if(skStrLen >= skStr.Length || skLen >= NimbusArray.Length)
                      break;

                    if(skStr[skStrLen] == '{' ||
                        skStr[skStrLen] == '}' ||
                        skStr[skStrLen] == '-') {
                      skStrLen++;
                      continue;
                    }

                    NimbusArray[skLen] = Convert.ToByte(skStr.Substring(skStrLen, 2), 16);
                    skLen++;
                    skStrLen += 2;
                  }

                  // The first 32 bytes of the font data are XORed with the key bytes in reverse
                  // order: byte 0 with key byte 15, byte 15 with key byte 0, byte 16 with key byte
                  // 15 again.
                  for(skStrLen = 0; skStrLen < 32; skStrLen++) {
                    int skInvert = NimbusArray.Length - (skStrLen % NimbusArray.Length) - 1;
                    data[skStrLen] ^= NimbusArray[skInvert];
                  }

                  // The decoded bytes are registered twice: through the Win32 AddFontMemResourceEx
                  // call, whose handle is kept, and through a PrivateFontCollection fed from a
                  // temporary unmanaged copy.
                  hMemRes = Win32.AddFontMemResourceEx(data, data.Length, 0,
                    out skStrLen);

                  PrivateFontCollection PvtFont = new PrivateFontCollection();
                  nint pFont = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(data.Length);
                  System.Runtime.InteropServices.Marshal.Copy(data, 0, pFont, data.Length);
                  PvtFont.AddMemoryFont(pFont, data.Length);
                  System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pFont);

                  // The external font table holds at most 100 entries. A free slot (InUse false)
                  // is reused before a new one is appended.
                  if(e.ExtFont == null || e.TotalExtFonts == 0)
                    e.ExtFont = new tc.ClsExtFont[100 + 1];

                  if(!(e.TotalExtFonts < 100))
                    return PrintError(108, "TerLoadExtFont");

                  for(i = 0; i < e.TotalExtFonts; i++)
                    if(e.ExtFont[i].InUse == false)
                      break;

                  if(i == e.TotalExtFonts)
                    e.TotalExtFonts++;

                  e.ExtFont[i] = new tc.ClsExtFont();

                  e.ExtFont[i].InUse = true;

                  // The entry records the first family of the private collection, its name, the
                  // Win32 handle and the decoded bytes.
                  e.ExtFont[i].typeface = PvtFont.Families[0].Name;
                  e.ExtFont[i].hFontRes = hMemRes;

                  e.ExtFont[i].FontData = data;

                  e.ExtFont[i].family = PvtFont.Families[0];
                }
              }
            }
          }

          rtf.font[rtf.TotalRtfFonts] = font;
        }
      }

      return true;
    }
    // end of function

    internal bool SetXmlThemeFont(tc.ClsRtf rtf, ref string typeface, string theme, int mask) {
      // Replaces typeface with the face a theme name refers to: major or minor TypeFace for the
      // Ansi and HAnsi names, TypeFaceCS for the Bidi names, and TypeFaceEA for the East Asia
      // names. The East Asia face is used only when it is not empty. Unknown theme names leave
      // typeface unchanged.
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;

      if(strcmpi(theme, "majorAnsi") == 0)
        typeface = rtf.MajorFont.TypeFace;
      else if(strcmpi(theme, "minorAnsi") == 0)
        typeface = rtf.MinorFont.TypeFace;

      if(strcmpi(theme, "majorBidi") == 0)
        typeface = rtf.MajorFont.TypeFaceCS;
      else if(strcmpi(theme, "minorBidi") == 0)
        typeface = rtf.MinorFont.TypeFaceCS;

      if(strcmpi(theme, "majorEastAsia") == 0 && rtf.MajorFont.TypeFaceEA.Length > 0)
        typeface = rtf.MajorFont.TypeFaceEA;
      else if(strcmpi(theme, "minorEastAsia") == 0 && rtf.MinorFont.TypeFaceEA.Length > 0)
        typeface = rtf.MinorFont.TypeFaceEA;

      if(strcmpi(theme, "majorHAnsi") == 0)
        typeface = rtf.MajorFont.TypeFace;
      else if(strcmpi(theme, "minorHAnsi") == 0)
        typeface = rtf.MinorFont.TypeFace;

      return true;
    }
    // end of function

    internal bool DoXmlListTable(tc.ClsRtf rtf, bool begin, string ele, int EleLen) {
      // Entry point for numbering elements. An open w:abstractNum (group bit 16384) or w:num (bit
      // 32768) sends all elements to DoXmlListDef or DoXmlListOr. Their start tags push a copy of
      // the current group, so the flag lives on the pushed level and goes away when the level is
      // popped.
      string str; 
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;

      // The end of w:lists marks the list table as read and passes 8192 to CheckXmlGroupEnd.
      if(!begin && XmlCmp(ele, EleLen, "w:lists")) {
        if(rtf.GroupLevel > 0)
          rtf.GroupLevel--;

        rtf.ListRead = true;
        CheckXmlGroupEnd(rtf, 8192, 0, "lists");
        return true;
      }

      if(0 != (grp[g].XmgFlags & 16384))
        return DoXmlListDef(rtf, begin, ele, EleLen);

      if(0 != (grp[g].XmgFlags & 32768))
        return DoXmlListOr(rtf, begin, ele, EleLen);

      tc.StrList list;
      tc.StrListOr listor;

      // Starts a list definition. abstractNumId becomes its id, and bit 1 of its flags records a
      // restart value of "1" or "true". CurListLevel is reset to -1 so the first w:lvl fills level
      // 0.
      if(XmlCmp(ele, EleLen, "w:abstractNum")) {
        if(begin) {
          if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS) {
            rtf.GroupLevel++;

            rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();  // xmlListDef

            g = rtf.GroupLevel;
          }

          tc.StrList list0;
          list0 = new tc.StrList();
          list = list0;
          list = list.init();

          list.InUse = true;

          rtf.CurListLevel = -1;

          if(XmlAttrib(rtf, "abstractNumId", out str))
            list.id = ToInt(str);

          if(XmlAttribQ(rtf, "w15:restartNumberingAfterBreak", out str)) {
            if(strcmpi(str, "1") == 0 || strcmpi(str, "true") == 0)
              list.flags |= 1;
          }

          rtf.RtfList = list.Copy();

          grp[g].XmgFlags |= 16384;
        }
        else {
          if(rtf.GroupLevel > 0)
            rtf.GroupLevel--;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:num")) {
        // Starts a list override whose numId is stored in RtfLs. It later becomes the key passed
        // to SetXlateLs.
        if(begin) {
          if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS) {
            rtf.GroupLevel++;

            rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();  // XmlListNum

            g = rtf.GroupLevel;
          }

          tc.StrListOr listor0;
          listor0 = new tc.StrListOr();
          listor = listor0;
          listor = listor.init();

          listor.InUse = true;

          rtf.CurListLevel = -1;

          if(XmlAttrib(rtf, "numId", out str))
            listor.RtfLs = ToInt(str);

          rtf.RtfListOr = listor.Copy();

          grp[g].XmgFlags |= 32768;
        }
        else {
          if(rtf.GroupLevel > 0)
            rtf.GroupLevel--;
        }
      }

      return true;
    }
    // end of function

    internal bool DoXmlListDef(tc.ClsRtf rtf, bool begin, string ele, int EleLen) {
      // Fills the abstract list held in rtf.RtfList. The method works on a copy and writes it back
      // at the end; the closing w:abstractNum instead stores the copy in a slot from GetListSlot.
      // Once group bit 65536 marks an open level, elements go to DoXmlListLevel.
      string str;
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;
      tc.StrList list; list = rtf.RtfList.Copy();
      int i;

      if(!begin && XmlCmp(ele, EleLen, "w:abstractNum")) {
        if(list.name == null) {
          list.name = "";
        }

        // A failed GetListSlot returns false without popping the group.
        if((i = GetListSlot()) < 0)
          return false;

        e.list[i] = list.Copy();

        if(rtf.GroupLevel > 0)
          rtf.GroupLevel--;

        CheckXmlGroupEnd(rtf, 16384, 0, "abstractNum");

        return true;
      }

      if(0 != (grp[g].XmgFlags & 65536))
        return DoXmlListLevel(rtf, begin, ele, EleLen);

      if(XmlCmp(ele, EleLen, "w:name")) {
        if(begin && XmlAttrib(rtf, "val", out str)) {
          list.name = str;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:numStyleLink")) {
        if(begin && XmlAttrib(rtf, "val", out str)) {
          list.ListStyleName = str;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:styleLink")) {
        if(begin && XmlAttrib(rtf, "val", out str)) {
          list.StyleName = str;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:multiLevelType")) {
        // "SingleLevel" gives one level. Any other type gives 9. Either way the level array has
        // one spare element, and every entry is initialised.
        if(begin && XmlAttrib(rtf, "val", out str)) {
          if(strcmpi(str, "SingleLevel") == 0)
            list.LevelCount = 1;
          else  // multilevel
            list.LevelCount = 9;

          list.level = new tc.StrListLevel[list.LevelCount + 1];

          for(i = 0; i < list.level.Length; i++) {
            tc.StrListLevel level0;
            level0 = new tc.StrListLevel();
            list.level[i] = level0;
            list.level[i] = list.level[i].init();
          }
        }
      }
      else if(XmlCmp(ele, EleLen, "w:nsid")) {
        if(begin && XmlAttrib(rtf, "val", out str)) {
          list.TmplId = HexToDec(str);
        }
      }
      else if(XmlCmp(ele, EleLen, "w:lvl")) {
        if(begin) {
          if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS) {
            rtf.GroupLevel++;

            rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();  // XmlListLevel

            g = rtf.GroupLevel;
          }

          // A w:lvl without an earlier w:multiLevelType starts as a single-level list. A second
          // w:lvl grows it to 9 levels.
          if(list.LevelCount == 0) {
            list.LevelCount = 1;
            list.level = new tc.StrListLevel[list.LevelCount + 1];
          }

          if(list.LevelCount == 1 && rtf.CurListLevel + 1 > 0) {
            list.LevelCount = 9;
            list.level = base.ReAlloc(list.level, list.LevelCount + 1);
          }

          // Each w:lvl takes the next level in order and works on it through rtf.pListLevel. A
          // tenth level in a 9-level list is marked with bit 2048 and not stored.
          if(rtf.CurListLevel + 1 < list.LevelCount) {
            rtf.CurListLevel++;

            tc.StrListLevel level0;
            level0 = new tc.StrListLevel();
            list.level[rtf.CurListLevel] = level0;
            list.level[rtf.CurListLevel] = list.level[rtf.CurListLevel].init();

            rtf.pListLevel = list.level[rtf.CurListLevel].Copy();
          }
          else {
            grp[g].XmgFlags |= 2048;
          }

          grp[g].XmgFlags |= 65536;
        }
        else {
          // Closing a level copies rtf.pListLevel back into the slot at CurListLevel before the
          // group is popped.
          list.level[rtf.CurListLevel] = rtf.pListLevel.Copy();

          if(rtf.GroupLevel > 0)
            rtf.GroupLevel--;
        }
      }

      rtf.RtfList = list.Copy();

      return true;
    }
    // end of function

    internal bool DoXmlListOr(tc.ClsRtf rtf, bool begin, string ele, int EleLen) {
      // Fills the list override held in rtf.RtfListOr, working on a copy that is written back at
      // the end. When the closing w:num arrives, the override is stored in e.ListOr and its numId
      // is linked to its index through SetXlateLs.
      string str;
      tc.StrRtfGroup[] grp; grp = rtf.group;
      int g; g = rtf.GroupLevel;
      tc.StrListOr listor; listor = rtf.RtfListOr.Copy();
      int i;

      if(!begin && XmlCmp(ele, EleLen, "w:num")) {
        // With RtfInput of 2 or more, an in-use override with RtfLs of 0 or less that IsSameListOr
        // finds equal is freed, and its index is reused. Otherwise, or when none matches,
        // GetListOrSlot supplies the index.
        if(!(e.RtfInput < 2)) {
          for(i = 0; i < e.TotalListOr; i++) {
            if(!e.ListOr[i].InUse)
              continue;

            if(e.ListOr[i].RtfLs > 0)
              continue;

            if(IsSameListOr(e.ListOr[i], listor)) {
              FreeListOr(i);

              break;
            }
          }
        }
        else
          i = e.TotalListOr;

        if(i == e.TotalListOr) {
          if((i = GetListOrSlot()) < 0)
            return false;
        }

        e.ListOr[i] = listor.Copy();

        SetXlateLs(rtf, listor.RtfLs, i);

        if(rtf.GroupLevel > 0)
          rtf.GroupLevel--;

        CheckXmlGroupEnd(rtf, 32768, 0, "num");

        return true;
      }

      if(0 != (grp[g].XmgFlags & 65536))
        return DoXmlListLevel(rtf, begin, ele, EleLen);

      if(XmlCmp(ele, EleLen, "w:abstractNumId")) {
        if(begin && XmlAttrib(rtf, "val", out str)) {
          int j = ToInt(str);

          // Searches from index 1 for a used list with this id. With lists 1 to 3 having ids 10,
          // 20 and 30, a value of 20 gives 2, and an unmatched 99 falls back to the last index, 3.
          for(i = 1; i < e.TotalLists; i++)
            if(e.list[i].InUse && e.list[i].id == j)
              break;

          if(i == e.TotalLists)
            i = e.TotalLists - 1;

          listor.ListIdx = i;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:lvl")) {
        if(begin) {
          if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS) {
            rtf.GroupLevel++;

            rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();  // XmlListLevel

            g = rtf.GroupLevel;

            // Inside an override, a w:lvl sets flag 16 on the current level. Its children reach
            // DoXmlListLevel only when the copied group carries bit 131072 from w:lvlOverride.
            rtf.pListLevel.flags |= 16;

            if(0 != (grp[g].XmgFlags & 131072)) {
              grp[g].XmgFlags |= 65536;
            }
          }
        }
        else {
          if(rtf.GroupLevel > 0)
            rtf.GroupLevel--;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:startOverride")) {
        if(begin && XmlAttrib(rtf, "val", out str)) {
          int j = ToInt(str);

          // Flag 1 marks that the override supplies its own start number.
          rtf.pListLevel.flags |= 1;

          rtf.pListLevel.start = j;
        }
      }
      else if(XmlCmp(ele, EleLen, "w:lvlOverride")) {
        int lvl;

        if(begin) {
          if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS) {
            rtf.GroupLevel++;

            rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();  // XmlListLevel

            g = rtf.GroupLevel;
          }

          // Each w:lvlOverride grows the override by one level, up to 9. Levels are filled in
          // order of appearance, so the third override fills level 2.
          if(listor.LevelCount < 9) {
            listor.LevelCount++;

            if(listor.level == null)
              listor.level = new tc.StrListLevel[listor.LevelCount + 1];
            else
              listor.level = base.ReAlloc(listor.level, listor.LevelCount + 1);
          }

          if(rtf.CurListLevel + 1 < listor.LevelCount) {
            rtf.CurListLevel++;

            lvl = rtf.CurListLevel;

            // The level starts as a copy of the matching level in the referenced list when that
            // list has it.
            if(lvl < e.list[listor.ListIdx].LevelCount) {
              listor.level[lvl] = e.list[listor.ListIdx].level[lvl].Copy();
            }

            rtf.pListLevel = listor.level[lvl].Copy();

            grp[g].XmgFlags |= 131072;
          }
          else {
            grp[g].XmgFlags |= 2048;
          }
        }
        else {
          // Closing the override stores the edited rtf.pListLevel into its level slot before the
          // group is popped.
          lvl = rtf.CurListLevel;

          listor.level[lvl] = rtf.pListLevel.Copy();

          if(rtf.GroupLevel > 0)
            rtf.GroupLevel--;
        }
      }

      rtf.RtfListOr = listor.Copy();

      return true;
    }
    // end of function
  }
}
