/*
 * Handles open and close callbacks from an XML reader while a word-processing package is read:
 * list level definitions, relationship entries, theme fonts and colors, core and app properties,
 * document settings and web settings. Each Do* handler gets a begin/end flag plus the element name
 * and its length, matches the name with XmlCmp, and stores results on rtf, on e, or as bit flags
 * on the current group rtf.group[rtf.GroupLevel]. A flag set when a parent opens and cleared when
 * it closes lets the handler treat later child elements as belonging to that parent. Nested parts
 * (a rels file, a theme) are read by calling ProcessXmlInnerFile with rtf.XmFile switched for the
 * call and restored afterwards. IgnoreXmlNode keeps a depth count so that a named element can be
 * skipped together with its whole subtree, and CheckXmlGroupEnd unwinds the group stack when a
 * closing tag was missing.
 */
using System;
using System.Xml;

namespace CalvoTia.TE
{
internal partial class CXml : COp
{
//DoXmlListLevel: Process Xml lvl element
internal bool DoXmlListLevel(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
  string sVal;
  var rg = rtf.group;
  int m = rtf.GroupLevel;

  // The closing w:lvl tag is handled before the skip and property checks below, so it is never
  // passed on to the character or paragraph handlers. It commits the finished working level into
  // one of two list tables, chosen by group flag 16384 or 32768, at slot CurListLevel.
  if (!begin && XmlCmp(ele, EleLen, "w:lvl")) //lvl
    {
    if (True(rg[m].XmgFlags & 16384))
      {
      rtf.RtfList.level[rtf.CurListLevel] = rtf.pListLevel.Copy();
      }
    else if (True(rg[m].XmgFlags & 32768))
      {
      rtf.RtfListOr.level[rtf.CurListLevel] = rtf.pListLevel.Copy();
      }

    // Pops the group for the level. CheckXmlGroupEnd then inspects the group below it and unwinds
    // any groups that still carry flag 65536.
    if (rtf.GroupLevel > 0) rtf.GroupLevel--;

    CheckXmlGroupEnd(rtf, 65536, 0, "lvl");

    return true;
    }

  // While a group carries one of these flags, every element goes to the skip or format path and
  // never reaches the level fields below. Because flags are copied into pushed groups, this
  // applies to all children of w:rPr or w:pPr.
  if (True(rg[m].XmgFlags & (2048))) return true; //skip
  if (True(rg[m].XmgFlags & (4))) return DoXmlCharFmt(rtf, begin, ele, EleLen); //charprops
  if (True(rg[m].XmgFlags & (8))) return DoXmlParaFmt(rtf, begin, ele, EleLen); //parprops

  // Edits go to a copy of the level. The copy is written back to rtf.pListLevel at the end of
  // every call, whether or not a field changed.
  var level = rtf.pListLevel.Copy();

  if (XmlCmp(ele, EleLen, "w:rPr")) //run props
    {
    if (begin)
      {
      // A new group for the run properties is pushed only if the stack has room. If it is full,
      // flag 4 is set on the current group instead.
      if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS) //create a new group
        {
        rtf.GroupLevel++;
        rg[rtf.GroupLevel] = rg[rtf.GroupLevel - 1].Copy();
        m = rtf.GroupLevel;
        }

      //reset run properties

      InitXmlRunProps(rtf);

      rg[m].XmgFlags |= 4;
      }
    }
  else if (XmlCmp(ele, EleLen, "w:pPr")) //para props
    {
    if (begin)
      {
      // Paragraph properties push no group. Both flags are set on the level's own group.
      rg[m].XmgFlags |= 8;
      rg[m].XmgFlags3 |= (1);
      }
    }
  else if (XmlCmp(ele, EleLen, "w:start")) //start
    {
    // XmlAttrib adds the reader's current prefix, so "val" is looked up as "w:val" here.
    if (begin && XmlAttrib(rtf, "val", out sVal))
      {
      level.start = ToInt(sVal);
      }
    }
  else if (XmlCmp(ele, EleLen, "w:numFmt")) //numfmt
    {
    if (begin && XmlAttrib(rtf, "val", out sVal))
      {
      // Any value not listed below falls back to 0, the same value as "decimal". A value of "none"
      // maps to 255.
      if (strcmpi(sVal, "bullet") == 0) level.NumType = 23;
      else if (strcmpi(sVal, "decimal") == 0) level.NumType = 0;
      else if (strcmpi(sVal, "upperRoman") == 0) level.NumType = 1;
      else if (strcmpi(sVal, "lowerRoman") == 0) level.NumType = 2;
      else if (strcmpi(sVal, "upperLetter") == 0) level.NumType = 3;
      else if (strcmpi(sVal, "lowerLetter") == 0) level.NumType = 4;
      else if (strcmpi(sVal, "ordinal") == 0) level.NumType = 5;
      else if (strcmpi(sVal, "cardinal") == 0) level.NumType = 6;
      else if (strcmpi(sVal, "cardinalText") == 0) level.NumType = 6;
      else if (strcmpi(sVal, "ordinalText") == 0) level.NumType = 7;
      else if (strcmpi(sVal, "japaneseLegal") == 0) level.NumType = 16; //kanji numbering
      else if (strcmpi(sVal, "japaneseCounting") == 0) level.NumType = 26; //ansi numbering
      else if (strcmpi(sVal, "japaneseDigitalTenThousand") == 0) level.NumType = 16;
      else if (strcmpi(sVal, "chineseCounting") == 0) level.NumType = 26;
      else if (strcmpi(sVal, "chineseCountingThousand") == 0) level.NumType = 26;
      else if (strcmpi(sVal, "chineseLegalSimplified") == 0) level.NumType = 26;
      else if (strcmpi(sVal, "decimalZero") == 0) level.NumType = 22;
      else if (strcmpi(sVal, "none") == 0) level.NumType = 255;
      else level.NumType = 0;
      }
    }
  else if (XmlCmp(ele, EleLen, "w:suff")) //suffix
    {
    if (begin && XmlAttrib(rtf, "val", out sVal))
      {
      // A value other than these three leaves CharAft at its previous value.
      if (strcmpi(sVal, "Tab") == 0) level.CharAft = 0;
      else if (strcmpi(sVal, "Space") == 0) level.CharAft = 1;
      else if (strcmpi(sVal, "Nothing") == 0) level.CharAft = 2;
      }
    }
  else if (XmlCmp(ele, EleLen, "w:isLgl")) //legal
    {
    if (begin)
      {
      // A w:isLgl element with no val attribute counts as on. A val other than "on" leaves flag 8
      // as it already was instead of clearing it.
      if (XmlAttrib(rtf, "val", out sVal))
        {
        if (strcmpi(sVal, "on") == 0) level.flags |= 8;
        }
      else level.flags |= 8;
      }
    }
  else if (XmlCmp(ele, EleLen, "w:legacy")) //legacy
    {
    if (begin && XmlAttrib(rtf, "legacy", out sVal))
      {
      if (strcmpi(sVal, "on") == 0) level.flags |= 2; //in RTF this is a spacing value as well
      }
    }
  else if (XmlCmp(ele, EleLen, "w:lvlText")) //text
    {
    string ss;
    if (begin && XmlAttrib(rtf, "val", out ss))
      {
      int SrcLen = ss.Length;
      int SrcIdx = 0;
      int TrgIdx = 1; //1 based
      // level.text is filled from index 1 and holds at most 48 characters. Index 0 is kept for the
      // length.
      for (; SrcIdx < SrcLen && TrgIdx < 49; SrcIdx++, TrgIdx++)
        {
        // A '%' followed by a digit becomes a placeholder code: the digit minus '1'. For example,
        // "%3" gives 2. Results above 8 are clamped to 8. A trailing '%' with nothing after it is
        // copied as a literal character.
        if (ss[SrcIdx] == '%' && SrcIdx + 1 < SrcLen)
          {
          //'%1' - 0x00, '%2' - 0x01 ... limited to 0x08
          level.text[TrgIdx] = (char)((ss[SrcIdx + 1]) - '1');
          if (level.text[TrgIdx] < 0) level.text[TrgIdx] = '\0';
          if (level.text[TrgIdx] > 8) level.text[TrgIdx] = '\x08';
          SrcIdx++;
          }
        else
          {
          level.text[TrgIdx] = ss[SrcIdx];
          }
        }
      // Stores the count of characters written. For example, "%1." writes text[1]=0 and
      // text[2]='.', so TrgIdx ends at 3 and text[0]=2.
      level.text[0] = (char)(TrgIdx - 1);
      }
    }

  rtf.pListLevel = level.Copy();

  return true;
}

//DoXmlRels: Process xml .rels file
internal bool DoXmlRels(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
  string sRelId, sTarget, sVal;
  var rg = rtf.group;
  int m = rtf.GroupLevel;
  // ThemeRel is local, so a theme part is loaded only during the call that handles a relationship
  // whose target lies under word/theme/.
  string ThemeRel = null;

  if (begin && XmlCmp(ele, EleLen, "Relationship")) //rel
    {
    if (XmlAttribQ(rtf, "Id", out sRelId) && XmlAttribQ(rtf, "Target", out sTarget))
      {
      // The table grows by about a quarter plus 10 once full. For example, with 8 of 8 slots used,
      // MaxXmlRels becomes 8+2+10=20 and the array gets 21 entries.
      if ((rtf.TotalXmlRels + 1) > rtf.MaxXmlRels)
        {
        rtf.MaxXmlRels = rtf.TotalXmlRels + (rtf.TotalXmlRels / 4) + 10;
        if (rtf.rels == null) rtf.rels = new tc.StrXmlRels[rtf.MaxXmlRels + 1];
        else rtf.rels = ReAlloc(rtf.rels, rtf.MaxXmlRels + 1);
        }

      rtf.rels[rtf.TotalXmlRels].ResId = sRelId;
      rtf.rels[rtf.TotalXmlRels].external = false;

      if (XmlAttribQ(rtf, "TargetMode", out sVal))
        {
        if (strcmpi(sVal, "External") == 0) rtf.rels[rtf.TotalXmlRels].external = true;
        }

      if (rtf.rels[rtf.TotalXmlRels].external) rtf.rels[rtf.TotalXmlRels].target = sTarget;
      else
        {
        // Internal targets are made relative to the package root. "/word/x.xml" becomes
        // "word/x.xml", "../customXml/item1.xml" becomes "customXml/item1.xml", and a bare
        // "styles.xml" becomes "word/styles.xml". External targets are kept unchanged.
        if (sTarget[0] == '/') //from root
          {
          rtf.rels[rtf.TotalXmlRels].target = sTarget.Substring(1);
          }
        else if(sTarget.StartsWith("../")) //up one
          {
          rtf.rels[rtf.TotalXmlRels].target = sTarget.Substring(3);
          }
        else
          {
          rtf.rels[rtf.TotalXmlRels].target = "word/";
          rtf.rels[rtf.TotalXmlRels].target += sTarget;
          }
        }

      XlateHexChars(ref rtf.rels[rtf.TotalXmlRels].target);

      if(rtf.rels[rtf.TotalXmlRels].target.IndexOf("word/theme/") >= 0) ThemeRel = rtf.rels[rtf.TotalXmlRels].target;

      if (XmlAttribQ(rtf, "Type", out sVal))
        {
        if (sVal.IndexOf("customXml") >= 0)
          {
          rtf.rels[rtf.TotalXmlRels].CustomXML = true;

          // Builds the name of the matching properties part from the item name by inserting
          // "Props" before the trailing number. For example, "customXml/item12.xml" becomes
          // "customXml/item12", then splits into "customXml/item" and "12", and yields
          // "customXml/itemProps12.xml".
          sTarget = rtf.rels[rtf.TotalXmlRels].target;

          int EndPos = sTarget.Length;
          if (sTarget.EndsWith(".xml")) sTarget = sTarget.Substring(0, EndPos - 4);

          EndPos = sTarget.Length;
          int k = EndPos - 1;

          for (; k >= 0; k--) if (sTarget[k] < '0' || sTarget[k] > '9') break;
          string sNum = sTarget.Substring(k + 1);

          sVal = sTarget.Substring(0,k + 1);

          sVal += "Props";
          sVal += sNum;
          sVal += ".xml";

          // Reads the ds:itemID attribute of the ds:datastoreItem element from that properties
          // part. A missing value is stored as an empty string, not null.
          GetXmlFileItemAttrib(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf, 
            sVal, "ds", "http://schemas.openxmlformats.org/officeDocument/2006/customXml", "ds:datastoreItem", "ds:itemID",
            out rtf.rels[rtf.TotalXmlRels].StoreItemId);

          if (rtf.rels[rtf.TotalXmlRels].StoreItemId == null) rtf.rels[rtf.TotalXmlRels].StoreItemId = "";
          }
        }

      rtf.TotalXmlRels++;
      }
    }

  if(ThemeRel != null) 
    { 
    // XmFile is switched to 8 while the theme part is parsed and restored afterwards, so the
    // caller's parsing context is unchanged.
    int OldFile = rtf.XmFile; 
    rtf.XmFile = 8; 

    ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf, ThemeRel, true);
    rtf.XmFile = OldFile;

    //default east asian theme fonts
    if (rtf.MajorFont.TypeFaceEA == null || rtf.MajorFont.TypeFaceEA.Length == 0) rtf.MajorFont.TypeFaceEA = "SimSun"; 
    if (rtf.MinorFont.TypeFaceEA == null || rtf.MinorFont.TypeFaceEA.Length == 0) rtf.MinorFont.TypeFaceEA = "SimSun";
    }

  return true;
}

//UpdateXmlRels
internal bool UpdateXmlRels(tc.ClsRtf rtf)
{
  string RelFile = "";
  int OldXmFile;

  RelFile = "word/_rels/";
  // Maps the current part to its rels file. For example, "word/document.xml" gives
  // "word/_rels/document.xml.rels". A part outside word/ gives "word/_rels/.rels".
  if (rtf.InnerFile.StartsWith("word/")) RelFile += rtf.InnerFile.Substring(5);
  RelFile += ".rels";

  // The comparison ignores case. If that rels file is already loaded, it is not read again.
  if (strcmpi(RelFile, rtf.RelFile) == 0) return true;

  rtf.RelFile = RelFile;
  // Resetting the count makes the new file's entries overwrite the previous table from slot 0.
  rtf.TotalXmlRels = 0;

  OldXmFile = rtf.XmFile;
  rtf.XmFile = 5;

  ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf, rtf.RelFile, true);

  rtf.XmFile = OldXmFile;

  return true;
}

//DoXmlTheme
internal bool DoXmlTheme(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
  string sFace = "";
  var rg = rtf.group;
  int m = rtf.GroupLevel;
  string sVal;
  
  if (XmlCmp(ele, EleLen, "a:fontScheme")) //major/minor font
    {
    // Flag 4 marks the font scheme. Major (8) and minor (16) are set only while it is open. Any
    // closing tag, or an opening tag outside a scheme, clears them.
    if (begin) rg[m].XmgFlags2 |= (4);
    else tc.ResetUintFlag(ref rg[m].XmgFlags2, 4);
    }
  else if (XmlCmp(ele, EleLen, "a:majorFont")) //major font
    {
    if (begin && True(rg[m].XmgFlags2 & (4))) rg[m].XmgFlags2 |= (8);
    else tc.ResetUintFlag(ref rg[m].XmgFlags2, 8);
    }
  else if (XmlCmp(ele, EleLen, "a:minorFont")) //minor font
    {
    if (begin && True(rg[m].XmgFlags2 & (4))) rg[m].XmgFlags2 |= (16);
    else tc.ResetUintFlag(ref rg[m].XmgFlags2, 16);
    }
  else if (XmlCmp(ele, EleLen, "a:latin")) //latin font
    {
    if (begin)
      {
      if (XmlAttribQ(rtf, "typeface", out sFace) && sFace.Length > 0)
        {
        // Latin, east asian and complex script faces go to the major or minor font according to
        // which block is open. Major wins if both flags are set. Empty typefaces are ignored.
        if (True(rg[m].XmgFlags2 & (8))) rtf.MajorFont.TypeFace = sFace;
        else if (True(rg[m].XmgFlags2 & (16))) rtf.MinorFont.TypeFace = sFace;
        }
      }
    }
  else if (XmlCmp(ele, EleLen, "a:ea")) //east asian font
    {
    if (begin)
      {
      if (XmlAttribQ(rtf, "typeface", out sFace) && sFace.Length > 0)
        {
        if (True(rg[m].XmgFlags2 & (8))) rtf.MajorFont.TypeFaceEA = sFace;
        else if (True(rg[m].XmgFlags2 & (16))) rtf.MinorFont.TypeFaceEA = sFace;
        }
      }
    }
  else if (XmlCmp(ele, EleLen, "a:cs")) //complex script font
    {
    if (begin)
      {
      if (XmlAttribQ(rtf, "typeface", out sFace) && sFace.Length > 0)
        {
        if (True(rg[m].XmgFlags2 & (8))) rtf.MajorFont.TypeFaceCS = sFace;
        else if (True(rg[m].XmgFlags2 & (16))) rtf.MinorFont.TypeFaceCS = sFace;
        }
      }
    }
  else if (XmlCmp(ele, EleLen, "a:font")) //font script
    {
    if (begin)
      {
      // StrXmlFont is a struct, so t is a copy. It must be assigned back to MajorFont or MinorFont
      // after the script table is changed.
      tc.StrXmlFont t = default(tc.StrXmlFont); //t is a Copy
      bool InUse = true;
      if (True(rg[m].XmgFlags2 & (8))) t = rtf.MajorFont;
      else if (True(rg[m].XmgFlags2 & (16))) t = rtf.MinorFont;
      else InUse = false;
      if (InUse)
        {
        string sScript, sTypeFace;
        // A script entry is added only when both typeface and script are present and non-empty.
        // The table grows 10 slots at a time.
        if (XmlAttribQ(rtf, "typeface", out sTypeFace) && XmlAttribQ(rtf, "script", out sScript) && sScript.Length > 0 && sTypeFace.Length > 0)
          {
          if ((t.TotalScripts + 1) > t.MaxScripts)
            {
            t.MaxScripts = t.TotalScripts + 10;
            if (t.script == null) t.script = new tc.StrXmlScript[t.MaxScripts + 1];
            else t.script = ReAlloc(t.script, t.MaxScripts + 1);
            }
          t.script[t.TotalScripts].script = sScript;
          t.script[t.TotalScripts].TypeFace = sTypeFace;

          t.TotalScripts++;
          }

        if (True(rg[m].XmgFlags2 & (8))) rtf.MajorFont = t;
        else if (True(rg[m].XmgFlags2 & (16))) rtf.MinorFont = t;
        }
      }
    }
  else if (XmlCmp(ele, EleLen, "a:clrScheme")) //color scheme
    {
    // Color values count only inside a color scheme, which is marked by this flag.
    if (begin) rg[m].XmgFlags2 |= (1073741824);
    else tc.ResetUintFlag(ref rg[m].XmgFlags2, 1073741824);
    }
  else if (XmlCmp(ele, EleLen, "a:dk1")) //dark 1
    {
    // The slot index is set on both the opening and closing tag, so a following a:srgbClr writes
    // into the slot of the element it is nested in. Slot numbers do not follow element order:
    // dk1=0, lt1=1, dk2=2, lt2=3.
    rtf.ThemeClrIdx = 0;
    }
  else if (XmlCmp(ele, EleLen, "a:dk2")) //dark 2
    {
    rtf.ThemeClrIdx = 2;
    }
  else if (XmlCmp(ele, EleLen, "a:lt1")) // light 1
    {
    rtf.ThemeClrIdx = 1;
    }
  else if (XmlCmp(ele, EleLen, "a:lt2")) // light 2
    {
    rtf.ThemeClrIdx = 3;
    }
  else if (XmlCmp(ele, EleLen, "a:accent1")) // accent 1
    {
    rtf.ThemeClrIdx = 4;
    }
  else if (XmlCmp(ele, EleLen, "a:accent2")) // accent 2
    {
    rtf.ThemeClrIdx = 5;
    }
  else if (XmlCmp(ele, EleLen, "a:accent3")) // accent 3
    {
    rtf.ThemeClrIdx = 6;
    }
  else if (XmlCmp(ele, EleLen, "a:accent4")) // accent 4
    {
    rtf.ThemeClrIdx = 7;
    }
  else if (XmlCmp(ele, EleLen, "a:accent5")) // accent 5
    {
    rtf.ThemeClrIdx = 8;
    }
  else if (XmlCmp(ele, EleLen, "a:accent6")) // accent 6
    {
    rtf.ThemeClrIdx = 9;
    }
  else if (XmlCmp(ele, EleLen, "a:text1")) // text 1
    {
    rtf.ThemeClrIdx = 15;
    }
  else if (XmlCmp(ele, EleLen, "a:text2")) // text 2
    {
    rtf.ThemeClrIdx = 16;
    }
  else if (XmlCmp(ele, EleLen, "a:hlink")) // hyperlink
    {
    rtf.ThemeClrIdx = 10;
    }
  else if (XmlCmp(ele, EleLen, "a:folHlink")) // followed hyperlink
    {
    rtf.ThemeClrIdx = 11;
    }
  else if (XmlCmp(ele, EleLen, "a:background1")) // background 1
    {
    rtf.ThemeClrIdx = 13;
    }
  else if (XmlCmp(ele, EleLen, "a:background2")) //background 2
    {
    rtf.ThemeClrIdx = 14;
    }
  else if (XmlCmp(ele, EleLen, "a:none")) //none
    {
    rtf.ThemeClrIdx = 12;
    }
  else if (XmlCmp(ele, EleLen, "a:srgbClr")) //color value
    {
    if (begin && True(rg[m].XmgFlags2 & (1073741824)))
      {
      if (XmlAttribQ(rtf, "val", out sVal))
        {
        // Writes into the theme color table at the slot chosen by the last color-name element.
        // tc.CLR_AUTO is passed as the fallback color.
        e.ThemeColor[rtf.ThemeClrIdx] = GetXmlHexColor(rtf, sVal, tc.CLR_AUTO);
        }
      }
    }

  return true;
}

//GetXmlThemeColorIdx: done in DoXmlTheme() - duplicate functionality
internal int	GetXmlThemeColorIdx(tc.ClsRtf rtf, string clr)
{
  // Uses the same name-to-slot mapping as DoXmlTheme, but with names that have no "a:" prefix. An
  // unknown name returns -1.
  if (strcmpi(clr, "dk1") == 0)
    {
    return 0;
    }
  else if (strcmpi(clr, "dk2") == 0)
    {
    return 2;
    }
  else if (strcmpi(clr, "lt1") == 0)
    {
    return 1;
    }
  else if (strcmpi(clr, "lt2") == 0)
    {
    return 3;
    }
  else if (strcmpi(clr, "accent1") == 0)
    {
    return 4;
    }
  else if (strcmpi(clr, "accent2") == 0)
    {
    return 5;
    }
  else if (strcmpi(clr, "accent3") == 0)
    {
    return 6;
    }
  else if (strcmpi(clr, "accent4") == 0)
    {
    return 7;
    }
  else if (strcmpi(clr, "accent5") == 0)
    {
    return 8;
    }
  else if (strcmpi(clr, "accent6") == 0)
    {
    return 9;
    }
  else if (strcmpi(clr, "text1") == 0)
    {
    return 15;
    }
  else if (strcmpi(clr, "text2") == 0)
    {
    return 16;
    }
  else if (strcmpi(clr, "hlink") == 0)
    {
    return 10;
    }
  else if (strcmpi(clr, "folHlink") == 0)
    {
    return 11;
    }
  else if (strcmpi(clr, "background1") == 0)
    {
    return 13;
    }
  else if (strcmpi(clr, "background2") == 0)
    {
    return 14;
    }
  else if (strcmpi(clr, "none") == 0)
    {
    return 12;
    }

  return -1;
}

//DoXmlCore
internal bool DoXmlCore(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
  var rg = rtf.group;
  int m = rtf.GroupLevel;

  if (XmlCmp(ele, EleLen, "dc:title")) // title
    {
    // Each flag in XmgFlags3 marks one document property element as open. It is set on the opening
    // tag and cleared on the closing tag.
    if (begin) rg[m].XmgFlags3 |= (2);
    else tc.ResetUintFlag(ref rg[m].XmgFlags3, 2);
    }
  else if (XmlCmp(ele, EleLen, "dc:subject")) //subject
    {
    if (begin) rg[m].XmgFlags3 |= (4);
    else tc.ResetUintFlag(ref rg[m].XmgFlags3, 4);
    }
  else if (XmlCmp(ele, EleLen, "dc:creator")) //author
    {
    if (begin) rg[m].XmgFlags3 |= (8);
    else tc.ResetUintFlag(ref rg[m].XmgFlags3, 8);
    }
  else if (XmlCmp(ele, EleLen, "cp:keywords")) //keywords
    {
    if (begin) rg[m].XmgFlags3 |= (256);
    else tc.ResetUintFlag(ref rg[m].XmgFlags3, 256);
    }
  else if (XmlCmp(ele, EleLen, "dc:description")) //description
    {
    if (begin) rg[m].XmgFlags3 |= (512);
    else tc.ResetUintFlag(ref rg[m].XmgFlags3, 512);
    }

  return true;
}

//DoXmlApp
internal bool DoXmlApp(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
var rg = rtf.group;
int m = rtf.GroupLevel;

if(XmlCmp(ele, EleLen, "Company")) //company
  {
  // Bit 32 of XmgFlags3 is open only between the Company opening and closing tags.
  if(begin) rg[m].XmgFlags3 |= (32);
  else tc.ResetUintFlag(ref rg[m].XmgFlags3, 32);
  }

return true;
}

//DoXmlSettings
internal bool DoXmlSettings(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
string sVal;
var rg = rtf.group;
int m = rtf.GroupLevel;

if(XmlCmp(ele, EleLen, "w:evenAndOddHeaders")) //evenoddhdrs
  {
  if(begin)
    {
    // The section flag is set only under this input condition, but rtf.flags1 bit 65536 is set
    // whenever the element appears.
    if(e.RtfInput < 2 || True(e.TerFlags3 & 32768))
      {
      rtf.sect.flags |= 4096;
      }
    rtf.flags1 |= 65536;
    }
  }
else if(XmlCmp(ele, EleLen, "w:defaultTabStop")) //defaulttabwidth
  {
  if(begin)
    {
    // XmlAttribQ needs the fully qualified name, so "w:val" is spelled out here, unlike XmlAttrib.
    if(XmlAttribQ(rtf, "w:val", out sVal))
      {
      if(e.RtfInput < 2) e.DefTabWidth = ToInt(sVal);
      }
    }
  }
else if(XmlCmp(ele, EleLen, "w:trackRevisions")) //tracking
  {
  if(begin)
    {
    if(XmlAttribVal(rtf))
      {
      if(e.RtfInput < 2) rtf.EnableTracking = true;
      }
    }
  }
else if(XmlCmp(ele, EleLen, "w:endnotePr")) //notepr
  {
  // Flag 65536 scopes w:pos so it is read only inside w:endnotePr. w:pos elements elsewhere are
  // ignored.
  if(begin) rg[m].XmgFlags2 |= 65536;
  else tc.ResetUintFlag(ref rg[m].XmgFlags2, 65536);
  }
else if(XmlCmp(ele, EleLen, "w:pos")) //endnote position
  {
  if(begin && True(rg[m].XmgFlags2 & (65536)))
    {
    if(e.RtfInput < 2)
      {
      if(XmlAttribQ(rtf, "w:val", out sVal))
        {
        // Any value other than "sectEnd" sets endnotes to document end.
        if(strcmpi(sVal, "sectEnd") == 0) e.EndnoteAtSect = true;
        else e.EndnoteAtSect = false;
        }
      }
    }
  }
else if(XmlCmp(ele, EleLen, "w:doNotUseHTMLParagraphAutoSpacing")) //htmlspacing
  {
  if(begin)
    {
    if(e.RtfInput < 2) e.UseHtmlAutoSpacing = false;
    }
  }
else if(XmlCmp(ele, EleLen, "w:doNotUseIndentAsNumberingTabStop")) //indentstabs
  {
  if(begin)
    {
    if(e.RtfInput < 2) e.UseIndentBefTab = false;
    }
  }
else if(XmlCmp(ele, EleLen, "w:useFELayout")) //farelayout
  {
  if(begin)
    {
    if(e.RtfInput < 2) e.UseFarEastLayout = true;
    }
  }
else if(XmlCmp(ele, EleLen, "w:balanceSingleByteDoubleByteWidth")) //dontbalance
  {
  if(begin)
    {
    if(e.RtfInput < 2) e.DontBalanceFarEastText = false;
    }
  }
else if(XmlCmp(ele, EleLen, "w:compatSetting")) //compat
  {
  if(begin && (e.RtfInput < 2))
    {
    // The name attribute is read again for each check. Each compatSetting element names a single
    // setting.
    if(XmlAttribQ(rtf, "w:name", out sVal) && strcmpi(sVal, "enableOpenTypeFeatures") == 0 && XmlAttribVal(rtf)) //oldpgbrk
      {
      e.OldPageBreak = true;
      }
    if(XmlAttribQ(rtf, "w:name", out sVal) && strcmpi(sVal, "compatibilityMode") == 0) //compat lvl
      {
      if(XmlAttribQ(rtf, "w:val", out sVal))
        {
        int lvl = ToInt(sVal);
        e.DocxCompLevel = lvl;
        // A compatibility mode of 15 or higher turns on the newer feature set. The mode value
        // itself is always stored.
        if(lvl >= 15) e.UseW2016Features = true;
        }
      }
    }
  }
else if(XmlCmp(ele, EleLen, "w:documentProtection")) //protection
  {
  if(begin && (e.RtfInput < 2))
    {
    // Every protection element replaces any earlier properties. An algorithm id or spin count of
    // -1 means that attribute was absent.
    e.DocxCryptProps = new tc.StrDocxCryptProps();
    e.DocxCryptProps.InUse = true;
    e.DocxCryptProps.CryptAlgoSid = -1;
    e.DocxCryptProps.CryptSpinCount = -1;
    if(XmlAttribQ(rtf, "w:edit", out sVal)) //edit
      {
      if(strcmpi(sVal, "forms") == 0)//forms
        {
        if(XmlAttribQ(rtf, "w:enforcement", out sVal)) //enforcement
          {
          // Forms protection takes effect only when enforcement is "1" or "true". It then also
          // makes the document read-only.
          if(strcmpi(sVal, "1") == 0 || strcmpi(sVal, "true") == 0) //enforce
            {
            e.ProtectForm = true;
            e.TerArg.ReadOnly = true;
            }
          }
        }
      }
    if(XmlAttribQ(rtf, "w:cryptProviderType", out sVal)) e.DocxCryptProps.ProviderType = sVal;
    if(XmlAttribQ(rtf, "w:cryptAlgorithmClass", out sVal)) e.DocxCryptProps.CryptAlgoClass = sVal;
    if(XmlAttribQ(rtf, "w:cryptAlgorithmType", out sVal)) e.DocxCryptProps.CryptAlgoType = sVal;
    if(XmlAttribQ(rtf, "w:hash", out sVal)) e.DocxCryptProps.hash = sVal;
    if(XmlAttribQ(rtf, "w:salt", out sVal)) e.DocxCryptProps.salt = sVal;
    if(XmlAttribQ(rtf, "w:cryptAlgorithmSid", out sVal)) e.DocxCryptProps.CryptAlgoSid = ToInt(sVal);
    if(XmlAttribQ(rtf, "w:cryptSpinCount", out sVal)) e.DocxCryptProps.CryptSpinCount = ToInt(sVal);
    }
  }
return true;
}

//DoXmlWebSettings
internal bool DoXmlWebSettings(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
{
var rg = rtf.group;
int m = rtf.GroupLevel;

if(XmlCmp(ele, EleLen, "w:optimizeForBrowser")) //optimizeforbrowser
  {
  if(begin)
    {
    if(e.RtfInput < 2) e.OptimizeForBrowser = true;
    }
  }

return true;
}

//GetXmlReviewerId: Return a new reviewer id for specified name
internal int GetXmlReviewerId(tc.ClsRtf rtf, string name)
{
int i;

// The search is linear and ignores case. It starts at slot 1, so slot 0 is never matched by name.
for(i = 1; i < e.TotalReviewers; i++) if(strcmpi(e.reviewer[i].name, name) == 0) return(i);
i = trk.GetReviewerSlot(name);
e.reviewer[i].name = name;
return(i);
}

//GetXmlReviewTime: convert date time revised to datetime object
internal tc.ClsDateTime GetXmlReviewTime(tc.ClsRtf rtf, string TimeStr)
{
int start, length, year, month, day, hour, minute;
string TimeVal = "";

// Fixed offsets assume a layout of year at 0-3, month at 5-6, day at 8-9, hour at 11-12 and minute
// at 14-15. Seconds are not read and are set to 0. If the string is too short for a field, TimeVal
// still holds the previous field's text.
start = 0; length = 4; if(TimeStr.Length >= start + length) TimeVal = TimeStr.Substring(start, length);
year = ToInt(TimeVal);
start = 5; length = 2; if(TimeStr.Length >= start + length) TimeVal = TimeStr.Substring(start, length);
month = ToInt(TimeVal);
start = 8; length = 2; if(TimeStr.Length >= start + length) TimeVal = TimeStr.Substring(start, length);
day = ToInt(TimeVal);
start = 11; length = 2; if(TimeStr.Length >= start + length) TimeVal = TimeStr.Substring(start, length);
hour = ToInt(TimeVal);
start = 14; length = 2; if(TimeStr.Length >= start + length) TimeVal = TimeStr.Substring(start, length);
minute = ToInt(TimeVal);

var tm = new tc.ClsDateTime();
// System.DateTime throws ArgumentOutOfRangeException when any parsed field is out of range, for
// example a month of 0.
tm.dt = new System.DateTime(year, month, day, hour, minute, 0);
return(tm);
}

//SkipXmlNode
internal bool SkipXmlNode(tc.ClsRtf rtf, string node)
{
rtf.SkipNode = node;
// The depth starts at 1 because this is called while the node's opening tag is handled.
rtf.SkipNodeStack = 1;
return true;
}

//IgnoreXmlNode
internal bool IgnoreXmlNode(tc.ClsRtf rtf, bool begin, string ele)
{
// Returns false only when nothing is being skipped. While skipping, every element returns true.
if(rtf.SkipNode.Length == 0) return false;
if(strcmpi(rtf.SkipNode, ele) != 0) return true;
// Only elements with the skipped name change the depth, so same-name nesting is balanced. The
// closing tag that brings the depth to 0 clears the skip and is itself still ignored.
if(begin) rtf.SkipNodeStack++;
else
  {
  rtf.SkipNodeStack--;
  if(!(rtf.SkipNodeStack > 0)) rtf.SkipNode = "";
  }

return true;
}

//XmlCmpSuffix: Compare a tag with only the suffix, ignoring the prefix
bool XmlCmpSuffix(string str1, string str2)
{
// Drops everything up to the first colon, then compares case-insensitively. For example, "w:tbl"
// matches "tbl".
var pos = str1.IndexOf(":");
if(pos >= 0) str1 = str1.Substring(pos + 1);

return string.Compare(str1, str2, true) == 0;
}

//XmlCmp: Compare a tag
bool XmlCmp(string str1, int len1, string str2)
{
// The cheap length test runs first. The comparison ignores case.
if (len1 != str2.Length) return false;

return string.Compare(str1, str2, true) == 0;
}

//XmlAttribVal
bool XmlAttribVal(tc.ClsRtf rtf)
{
var pRdr = rtf.pRdr; 
string sVal = ""; 
// An absent val attribute means on. Only the exact lowercase strings "off", "0" and "false" mean
// off.
if (XmlAttrib(rtf, "val", out sVal)) return (sVal != "off" && sVal != "0" && sVal != "false");

return true;
}

//XmlAttribQ:
bool XmlAttribQ(tc.ClsRtf rtf, string attrib, out string pOut)
{
var pRdr = rtf.pRdr;

// The attribute name is used exactly as given. The result is null when the attribute is missing.
pOut = pRdr[attrib];

return (pOut != null); //false if attribute not found
}

//XmlAttrib:
bool XmlAttrib(tc.ClsRtf rtf, string attrib)
{
string sOut;
var f = XmlAttrib(rtf, attrib, out sOut);

return f;
}

//XmlAttrib: Get value of xml attribute
bool XmlAttrib(tc.ClsRtf rtf, string attrib, out string pOut)
{
var pRdr = rtf.pRdr;

// Prepends the current element's prefix. For example, on "w:start", "val" becomes "w:val".
attrib = pRdr.Prefix + ":" + attrib;
pOut = pRdr[attrib];

return (pOut != null); //false if attribute not found 
}

//CheckXmlGroupEnd: include arg tag in message
internal bool CheckXmlGroupEnd(tc.ClsRtf rtf, int flag, int flag2, string tag)
{
string sPrt = "";
var g = rtf.group;
int m = rtf.GroupLevel;

//if flag specified and does not match group level flag ignore
if(flag != 0 && False(g[m].XmgFlags & flag)) return true;
// With a flag given, nothing happens unless the current group carries it.
if(flag2 != 0 && False(g[m].XmgFlags2 & flag2)) return true;

//cell level changed - ignore
if(g[m].CellLevel != g[m + 1].CellLevel) return(true);

//display warning if not done 
if(!rtf.TagMsgDisplayed) 
  { 
  // The warning names the tag and the reader's line and column. It is shown at most once per rtf.
  sPrt = string.Format("Missing a closing tag before tag: {0}, line: {1}, col: {2}", tag, rtf.pRdr.LineNumber, rtf.pRdr.LinePosition); 
  PrintError(234, sPrt); 
  rtf.TagMsgDisplayed = true; //never again 
  }


// Walks down while the groups still carry the flag and stops at the first group without it. For
// example, if groups 4 and 3 carry 65536 and group 2 does not, m goes 4, 3, 2 and GroupLevel
// becomes 2.
if(flag != 0)
  {
  //unwind group level until a group with flag is found
  while(m > 0)
    {
    if(False(g[m].XmgFlags & flag)) break;
    if(flag2 != 0)
      {
      for(; m > 0; m--)
        {
        if(False(g[m].XmgFlags2 & flag2)) break;
        }
      }
    m--;
    }
  }

rtf.GroupLevel = m;

return true;
}
} //class CXml
} //namespace
