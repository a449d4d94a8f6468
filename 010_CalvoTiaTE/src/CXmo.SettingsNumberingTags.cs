/*
 * Builds the settings, web settings, numbering, font table, app property and core property parts
 * of a DOCX package from the editor state reached through e, along with the small tag writers they
 * share. Each part method follows one pattern. It grows the buffer table if it is full, claims the
 * next slot in rtf.XmlBuf, allocates that slot and switches output to it. It then writes the root
 * element, adds a relationship to the parent's relationship buffer when one exists, registers a
 * content type, and switches back to the buffer that was current on entry. The tag helpers only
 * build strings and pass them to WriteXmlText, so callers must pair open and close calls and write
 * the closing ">" or "/>" themselves.
 */
using System;

namespace CalvoTia.TE {
  using ClsRtfOut = tc.ClsRtfOut;
  using ClsXmlBuf = tc.ClsXmlBuf;
  using StrListLevel = tc.StrListLevel;
  using StrPfmt = tc.StrPfmt;

  internal partial class CXmo: COp {

    /// <summary>
    /// Returns false only when the new buffer cannot be allocated, and true once the part, its
    /// relationship and its content type are written. ParentBuf names the buffer whose RelBuf
    /// receives the relationship entry.
    /// </summary>
    internal bool WriteXmlSettings(
      ClsRtfOut   rtf,
      int         ParentBuf)

    {

    // The caller's current buffer is saved so output can be switched back at the end; every write
    // in between goes to the new part or to the relationship buffer.
    int SaveBuf = rtf.CurXmlBuf;
    int PartBuf;

    // The table is grown before a slot is claimed, so the index taken next always lies within
    // XmlBuf.
    if ( !( rtf.TotalXmlBufs < rtf.MaxXmlBufs) ) ExpandXmlBufTable( rtf);

    // The post-increment both reserves this index for the part and advances the count, so the next
    // part gets the next index; e.g. with 6 buffers in use this part takes slot 6 and the count
    // becomes 7.
    PartBuf = rtf.TotalXmlBufs++;
    rtf.XmlBuf[ PartBuf] = new ClsXmlBuf();
    rtf.XmlBuf[ PartBuf].IsOpen = false;
    rtf.XmlBuf[ PartBuf].type = XMT_XML;
    rtf.XmlBuf[ PartBuf].HiComp = true;
    rtf.XmlBuf[ PartBuf].compress = true;
    rtf.XmlBuf[ PartBuf].name = "word/settings.xml";

    // On failure the method returns before any switch, so the caller's current buffer is still the
    // active one.
    if ( !AllocXmlBuf( rtf, PartBuf, XMO_DEF_BUFSIZE) )
      return false;

    SwitchXmlBuf( rtf, PartBuf);

    WriteXmlText( rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
    // Passing false leaves the start tag open with a trailing space, so the namespace declarations
    // below land inside it until the ">" written afterwards.
    OpenXmlBlock( rtf, "w:settings", false);
    WriteCommonXmlns( rtf);
    WriteXmlText( rtf, "xmlns:sl=\"http://schemas.openxmlformats.org/schemaLibrary/2006/main\" ");
    WriteXmlText( rtf, ">");

    // Only the first section's flags decide whether even and odd pages get separate headers.
    if ( True(e.TerSect[ 0].flags & PAGE_EVENANDODD) )
      WriteXmlTag( rtf, "w:evenAndOddHeaders", true);

    // DefTabWidth is written as stored; no unit conversion happens here.
    WriteXmlTagInt( rtf, "w:defaultTabStop", "w:val", e.DefTabWidth, true);

    // When TrackChanges is true the helper omits w:val and the bare element reads as on; when it
    // is false the helper writes w:val="false".
    WriteXmlTagBool( rtf, "w:trackRevisions", "w:val", e.TrackChanges, true);

    // Protection is written only when the document is read-only and forms protection is set. The
    // element is opened without a close so the attributes below accumulate on one tag.
    if (  e.TerArg.ReadOnly && e.ProtectForm  ) {
      WriteXmlTagStr( rtf, "w:documentProtection", "w:edit", "forms", false);
      // An empty tag name makes the helper emit only the attribute text, appending it to the open
      // w:documentProtection element.
      WriteXmlTagInt( rtf, "", "w:enforcement", 1, false);

      // Each crypt attribute is skipped when its value is null or -1, so only the properties that
      // were set appear.
      if( e.DocxCryptProps.InUse) {
        if( e.DocxCryptProps.ProviderType != null)
          WriteXmlTagStr( rtf, "", "w:cryptProviderType", e.DocxCryptProps.ProviderType, false);

        if( e.DocxCryptProps.CryptAlgoClass != null)
          WriteXmlTagStr( rtf, "", "w:cryptAlgorithmClass", e.DocxCryptProps.CryptAlgoClass, false);

        if( e.DocxCryptProps.CryptAlgoType != null)
          WriteXmlTagStr( rtf, "", "w:cryptAlgorithmType", e.DocxCryptProps.CryptAlgoType, false);

        if( e.DocxCryptProps.CryptAlgoSid != -1)
          WriteXmlTagInt( rtf, "", "w:cryptAlgorithmSid", e.DocxCryptProps.CryptAlgoSid, false);

        if( e.DocxCryptProps.CryptSpinCount != -1)
          WriteXmlTagInt( rtf, "", "w:cryptSpinCount", e.DocxCryptProps.CryptSpinCount, false);

        if( e.DocxCryptProps.hash != null)
          WriteXmlTagStr( rtf, "", "w:hash", e.DocxCryptProps.hash, false);

        if( e.DocxCryptProps.salt != null)
          WriteXmlTagStr( rtf, "", "w:salt", e.DocxCryptProps.salt, false);
        }

      // Ends the self-closing w:documentProtection element after all of its attributes.
      WriteXmlText( rtf, "/>");
      }

    // OpenXmlBlock always returns true, so this block and the compat block below are always
    // emitted, the compat block even when none of its children apply.
    if( OpenXmlBlock( rtf, "w:endnotePr", true)) {
      WriteXmlTagStr( rtf, "w:pos", "w:val", e.EndnoteAtSect ? "sectEnd" : "docEnd", true);
      CloseXmlBlock( rtf, "w:endnotePr");
      }

    if( OpenXmlBlock( rtf, "w:compat", true)) {

      if( !e.UseHtmlAutoSpacing)
        WriteXmlTag( rtf, "w:doNotUseHTMLParagraphAutoSpacing", true);

      // The compatibility setting is written as one literal element, and only when
      // UseW2016Features is set.
      if( e.UseW2016Features)
        WriteXmlText( rtf, "<w:compatSetting w:name=\"compatibilityMode\" w:uri=\"http://schemas.microsoft.com/office/word\" w:val=\"15\"/>");
      
      if( e.UseFarEastLayout)
        WriteXmlTag( rtf, "w:useFELayout", true);

      CloseXmlBlock( rtf, "w:compat");
      }

    CloseXmlBlock( rtf, "w:settings");

    // A relationship is added only when the parent has a relationship buffer. The id comes from
    // this part's slot index, e.g. slot 7 gives "rId7", and each part has its own slot, so ids
    // stay distinct across parts.
    if( rtf.XmlBuf[ ParentBuf].RelBuf > 0) {
      String RelId = String.Format( "rId{0}", PartBuf);

      SwitchXmlBuf( rtf, rtf.XmlBuf[ ParentBuf].RelBuf);
      AddRelationship( rtf, RelId, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/settings", "settings.xml");
      }

    // The content type override is registered whether or not a relationship was written.
    AddContentType( rtf, "/word/settings.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.settings+xml");

    // Restores the buffer that was current on entry, undoing both earlier switches.
    SwitchXmlBuf( rtf, SaveBuf);
    return true;
    }

//----------------------------------------------------------------------------

    internal bool WriteXmlWebSettings(
      ClsRtfOut   rtf,
      int         ParentBuf)

    {

    int SaveBuf = rtf.CurXmlBuf;
    int PartBuf;

    if( !(rtf.TotalXmlBufs < rtf.MaxXmlBufs) ) ExpandXmlBufTable( rtf);

    PartBuf = rtf.TotalXmlBufs++;
    rtf.XmlBuf[ PartBuf] = new ClsXmlBuf();
    rtf.XmlBuf[ PartBuf].IsOpen = false;
    rtf.XmlBuf[ PartBuf].type = XMT_XML;
    rtf.XmlBuf[ PartBuf].HiComp = true;
    rtf.XmlBuf[ PartBuf].compress = true;
    rtf.XmlBuf[ PartBuf].name = "word/webSettings.xml";

    if( !AllocXmlBuf( rtf, PartBuf, XMO_DEF_BUFSIZE) )
      return false;

    SwitchXmlBuf( rtf, PartBuf);

    WriteXmlText( rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
    // The root carries only the r and w namespace declarations and is closed right away, so this
    // part holds no settings.
    OpenXmlBlock( rtf, "w:webSettings", false);

    WriteXmlText( rtf, "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" ");
    WriteXmlText( rtf, "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" ");
    WriteXmlText( rtf, ">");

    CloseXmlBlock( rtf, "w:webSettings");

    // The same relationship rule as in WriteXmlSettings applies, with the webSettings relationship
    // type.
    if( rtf.XmlBuf[ ParentBuf].RelBuf > 0) {
      String RelId = String.Format( "rId{0}", PartBuf);

      SwitchXmlBuf( rtf, rtf.XmlBuf[ ParentBuf].RelBuf);
      AddRelationship( rtf, RelId, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/webSettings", "webSettings.xml");
      }

    AddContentType( rtf, "/word/webSettings.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.webSettings+xml");

    SwitchXmlBuf( rtf, SaveBuf);
    return true;
    }

//----------------------------------------------------------------------------

    internal bool WriteXmlNumbering(
      ClsRtfOut   rtf,
      int         ParentBuf)

    {

    // Ids are laid out in two ranges each. abstractNum ids 1..TotalLists-1 are list table indices,
    // and bullet templates continue at TotalLists+i. num ids 1..TotalListOr-1 are override
    // indices, and bullet instances continue at TotalListOr+i. E.g. with TotalLists 3 and
    // TotalListOr 4, bullet 2 gets abstractNumId 5 and numId 6, and its w:num points back to
    // abstract 5. Index 0 of each table is never written.
    int i, j;
    int SaveBuf = rtf.CurXmlBuf;
    int PartBuf;

    if( !(rtf.TotalXmlBufs < rtf.MaxXmlBufs) ) ExpandXmlBufTable( rtf);

    PartBuf = rtf.TotalXmlBufs++;
    rtf.XmlBuf[ PartBuf] = new ClsXmlBuf();
    rtf.XmlBuf[ PartBuf].IsOpen = false;
    rtf.XmlBuf[ PartBuf].type = XMT_XML;
    rtf.XmlBuf[ PartBuf].HiComp = true;
    rtf.XmlBuf[ PartBuf].compress = true;
    rtf.XmlBuf[ PartBuf].name = "word/numbering.xml";

    if( !AllocXmlBuf( rtf, PartBuf, XMO_DEF_BUFSIZE) )
      return false;

    SwitchXmlBuf( rtf, PartBuf);

    WriteXmlText( rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
    OpenXmlBlock( rtf, "w:numbering", false);
    WriteCommonXmlns( rtf);
    WriteXmlText( rtf, ">");

    // now write all of the std lists

    for( i = 1; i < e.TotalLists; i++) {

      // The start tag stays open for the id and the optional restart attribute until the ">"
      // below.
      if( OpenXmlBlock( rtf, "w:abstractNum", false)) {
        WriteXmlTagInt( rtf, "", "w:abstractNumId", i, false);

        if( True(e.list[ i].flags & LSF_RESTART_AFTER_BREAK) )
          WriteXmlTagInt( rtf, "", "w15:restartNumberingAfterBreak", 1, false);

        WriteXmlText( rtf, ">");

        String s;
        string x;

        // The template id is written as lowercase hex without leading zeros.
        s = e.list[ i].TmplId.ToString( "x");
        WriteXmlTagStr( rtf, "w:nsid", "w:val", s, true);

        if( e.list[ i].name != null && e.list[ i].name.Length > 0)
          WriteXmlTagStr( rtf, "w:name", "w:val", e.list[ i].name, true);

        // A level count of zero or one is written as single level; anything higher is multilevel.
        WriteXmlTagStr( rtf, "w:multiLevelType", "w:val", e.list[ i].LevelCount <= 1 ? "SingleLevel" : "multilevel", true);

        if( e.list[ i].StyleName != null && e.list[ i].StyleName.Length > 0) {
          x = MakeXmlStyleId2( rtf, e.list[ i].StyleName);
          WriteXmlTagStr( rtf, "w:styleLink", "w:val", x, true);
          }

        // A list linked to a numbering style writes only that link. Otherwise each of its
        // LevelCount levels is written in order, starting at level 0.
        if( e.list[ i].ListStyleName != null && e.list[ i].ListStyleName.Length > 0) {
          x = MakeXmlStyleId2( rtf, e.list[ i].ListStyleName);
          WriteXmlTagStr( rtf, "w:numStyleLink", "w:val", x, true);
          }
        else {
          for( j = 0; j < e.list[ i].LevelCount; j++) {
            WriteXmlListLevelProps( rtf, j, ref e.list[ i].level[ j]);
            }
          }

        CloseXmlBlock( rtf, "w:abstractNum");
        }
      }

    // then write the silly bullet lists

    for( i = 1; i < e.TotalBlts; i++) {

      // Only bullets with ls 0 get an abstractNum. The same test gates their w:num in the last
      // loop, so a skipped bullet leaves a gap in both id ranges, never a mismatch between them.
      if( (e.TerBlt[ i].ls == 0) && OpenXmlBlock( rtf, "w:abstractNum", false)) {
        WriteXmlTagInt( rtf, "", "w:abstractNumId", e.TotalLists + i, false);

        WriteXmlText( rtf, ">");

        String s;

        // The nsid is "abcdef" followed by the index in hex, e.g. index 10 gives "abcdefa".
        s = "abcdef" + i.ToString( "x");
        WriteXmlTagStr( rtf, "w:nsid", "w:val", s, true);

        String s2;

        // The name uses the decimal index, e.g. index 10 gives "TerOld10".
        s2 = "TerOld" + i.ToString();
        WriteXmlTagStr( rtf, "w:name", "w:val", s2, true);

        WriteXmlTagStr( rtf, "w:multiLevelType", "w:val", "SingleLevel", true);

        // Every bullet template holds exactly one level, level 0.
        if( OpenXmlBlock( rtf, "w:lvl", false)) {
          WriteXmlTagInt( rtf, "", "w:ilvl", 0, false);
          WriteXmlText( rtf, ">");

          WriteXmlTagInt( rtf, "w:start", "w:val", e.TerBlt[ i].start, true);

          // Bullet text is BefText, then the bullet character, then AftChar when it is nonzero; a
          // null BefText adds nothing.
          if( e.TerBlt[ i].IsBullet) {
            s = "";
            if( e.TerBlt[ i].BefText != null)
              s += e.TerBlt[ i].BefText;

            s += e.TerBlt[ i].BulletChar.ToString();

            if( e.TerBlt[ i].AftChar != 0)
              s += e.TerBlt[ i].AftChar.ToString();

            WriteXmlTagStr( rtf, "w:lvlText", "w:val", s, true);
            WriteXmlTagStr( rtf, "w:numFmt", "w:val", "bullet", true);
            }
          else {
            s = "";
            if( e.TerBlt[ i].BefText != null)
              s += e.TerBlt[ i].BefText;

            // "%1" stands for the level-0 number, so BefText "(" with AftChar ')' gives "(%1)".
            s += "%1";

            if( e.TerBlt[ i].AftChar != 0)
              s += e.TerBlt[ i].AftChar.ToString();

            WriteXmlTagStr( rtf, "w:lvlText", "w:val", s, true);

            // Number types other than the two alphabetic and two roman cases fall back to decimal.
            if( e.TerBlt[ i].NumberType == NT_UPPER_ALPHA)
              s = "upperLetter";
            else if( e.TerBlt[ i].NumberType == NT_LOWER_ALPHA)
              s = "lowerLetter";
            else if( e.TerBlt[ i].NumberType == NT_UPPER_ROMAN)
              s = "upperRoman";
            else if( e.TerBlt[ i].NumberType == NT_LOWER_ROMAN)
              s = "lowerRoman";
            else
              s = "decimal";

            WriteXmlTagStr( rtf, "w:numFmt", "w:val", s, true);
            }

          CloseXmlBlock( rtf, "w:lvl");
          }

        CloseXmlBlock( rtf, "w:abstractNum");
        }
      }


    // write list overrides

    for( i = 1; i < e.TotalListOr; i++) {

      // The w:num loop comes after every abstractNum has been written, because the numbering
      // schema places all abstractNum elements before any num element.
      if( OpenXmlBlock( rtf, "w:num", false)) {
        WriteXmlTagInt( rtf, "", "w:numId", i, false);
        WriteXmlText( rtf, ">");

        // ListIdx selects the abstract list and so matches an abstractNumId written in the first
        // loop.
        WriteXmlTagInt( rtf, "w:abstractNumId", "w:val", e.ListOr[ i].ListIdx, true);

        for( j = 0; j < e.ListOr[ i].LevelCount; j++) {
          // A level with neither a start override nor a format override is skipped, so only
          // changed levels get a w:lvlOverride.
          if( False(e.ListOr[ i].level[ j].flags & LSF_STARTAT) &&
              False(e.ListOr[ i].level[ j].flags & LSF_OVERRIDE_FORMAT))
            continue;

          if( OpenXmlBlock( rtf, "w:lvlOverride", false)) {
            WriteXmlTagInt( rtf, "", "w:ilvl", j, false);
            WriteXmlText( rtf, ">");

            if( True(e.ListOr[ i].level[ j].flags & LSF_STARTAT) )
              WriteXmlTagInt( rtf, "w:startOverride", "w:val", e.ListOr[ i].level[ j].start, true);

            // A format override writes a full w:lvl inside the w:lvlOverride from the override's
            // own level data.
            if( True(e.ListOr[ i].level[ j].flags & LSF_OVERRIDE_FORMAT) )
              WriteXmlListLevelProps( rtf, j, ref e.ListOr[ i].level[ j]);

            CloseXmlBlock( rtf, "w:lvlOverride");
            }

          }

        CloseXmlBlock( rtf, "w:num");
        }
      }

    // write list overrides for bullets

    for( i = 1; i < e.TotalBlts; i++) {

      if( (e.TerBlt[ i].ls == 0) && OpenXmlBlock( rtf, "w:num", false)) {
        // Bullet instances take ids after the overrides and point at the bullet templates numbered
        // after the lists, matching the ids given in the second loop.
        WriteXmlTagInt( rtf, "", "w:numId", i + e.TotalListOr, false);
        WriteXmlText( rtf, ">");

        WriteXmlTagInt( rtf, "w:abstractNumId", "w:val", i + e.TotalLists, true);
        CloseXmlBlock( rtf, "w:num");
        }
      }


    CloseXmlBlock( rtf, "w:numbering");

    // The relationship and content type are added as in WriteXmlSettings, with the numbering
    // types.
    if( rtf.XmlBuf[ ParentBuf].RelBuf > 0) {
      String RelId = String.Format( "rId{0}", PartBuf);

      SwitchXmlBuf( rtf, rtf.XmlBuf[ ParentBuf].RelBuf);
      AddRelationship( rtf, RelId, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/numbering", "numbering.xml");
      }

    AddContentType( rtf, "/word/numbering.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.numbering+xml");

    SwitchXmlBuf( rtf, SaveBuf);
    return true;
    }

//----------------------------------------------------------------------------

    internal bool WriteXmlListLevelProps(
      ClsRtfOut   rtf,
      int         level,
      ref StrListLevel
                  pLevel)

    {

    // Writes one w:lvl element for level index level from pLevel. It serves both abstract list
    // levels and format overrides and always returns true.
    if( OpenXmlBlock( rtf, "w:lvl", false)) {
      WriteXmlTagInt( rtf, "", "w:ilvl", level, false);
      WriteXmlText( rtf, ">");

      WriteXmlTagInt( rtf, "w:start", "w:val", pLevel.start, true);

      String s;

      // The stored level text is turned into placeholder form by XlateXmlListText.
      s = XlateXmlListText( rtf, pLevel.text);
      WriteXmlTagStr( rtf, "w:lvlText", "w:val", s, true);

      s = XlateXmlNumType( rtf, pLevel.NumType);
      WriteXmlTagStr( rtf, "w:numFmt", "w:val", s, true);

      // A paragraph style is linked only when its id lies in 1..TotalSID-1 and that entry is a
      // paragraph style; id 0 and out-of-range ids are ignored.
      if( pLevel.ParaStyId > 0 && pLevel.ParaStyId < e.TotalSID ) {
        if( e.StyleId[ pLevel.ParaStyId].type == STY_TYP_PARA) {
          s = MakeXmlStyleId( rtf, pLevel.ParaStyId);
          WriteXmlTagStr( rtf, "w:pStyle", "w:val", s, true);
          }
        }

      // Any value other than tab or space is written as "nothing", so no separator follows the
      // number.
      if( pLevel.CharAft == LSC_TAB )
        WriteXmlTagStr( rtf, "w:suff", "w:val", "tab", true);
      else if( pLevel.CharAft == LSC_SPACE )
        WriteXmlTagStr( rtf, "w:suff", "w:val", "space", true);
      else
        WriteXmlTagStr( rtf, "w:suff", "w:val", "nothing", true);

      if( True(pLevel.flags & LSF_SET1) )
        WriteXmlTagStr( rtf, "w:isLgl", "w:val", "on", true);

      if( True(pLevel.flags & LSF_LEGACY) )
        WriteXmlTagStr( rtf, "w:legacy", "legacy", "on", true);



      // Paragraph properties are written only when some mask bit is set. A temporary StrPfmt
      // carries the level's indents and flags, and the attribute mask has all bits set, so
      // ParaMask alone limits what is written.
      if( pLevel.ParaMask != 0) {
        uint     ParaMask = (uint)pLevel.ParaMask;
        StrPfmt  Para = new StrPfmt();
        uint     ParaAttrMask = uint.MaxValue;

        Para.LeftIndentTwips = pLevel.LeftIndent;
        Para.RightIndentTwips = pLevel.RightIndent;
        Para.FirstIndentTwips = pLevel.FirstIndent;
        Para.flags = pLevel.ParaFlags;

        WriteXmlParaProps( rtf, -1, Para, ParaMask, ParaAttrMask, false, false, -1, -1, -1, -1);
        }

      if( pLevel.FontId >= 0) {
        int    FontId = pLevel.FontId;
        int    CharMask = pLevel.CharMask;


        if( False(CharMask & CMASK_FONT) ) {
          if( pLevel.NumType == LT_NUMBER || pLevel.NumType == LT_UPPER_ROMAN || pLevel.NumType == LT_LOWER_ROMAN ||
              pLevel.NumType == LT_UPPER_ALPHA || pLevel.NumType == LT_LOWER_ALPHA || pLevel.NumType == LT_ORDINAL ||
              pLevel.NumType == LT_ORDINAL_TEXT || pLevel.NumType == LT_CARDINAL_TEXT || pLevel.NumType == LT_JT_NUMBER)
            CharMask = tc.ResetUintFlag( ref CharMask, CMASK_FONT);
          }


        // When the level font's color is automatic, the text color bit is cleared so no explicit
        // color is written.
        if( IsSameColor( e.TerFont[ FontId].TextColor, tc.CLR_AUTO))
          CharMask = tc.ResetUintFlag( ref CharMask, CMASK_TEXT_COLOR);

        // Run properties for the number come from the level's font entry, filtered by the adjusted
        // CharMask and the level's StyleMask.
        WriteXmlRunProps2( rtf, FontId, e.TerFont[ FontId], CharMask, pLevel.StyleMask, false, true);
        }

      CloseXmlBlock( rtf, "w:lvl");
      }

    return true;
    }

//----------------------------------------------------------------------------

    internal string XlateXmlListText(
         ClsRtfOut   rtf,
         char []  cListText)
      {

      // cListText[0] holds the count of characters that follow. Each following char with value 0
      // through 8 becomes "%" plus that value plus one; other chars copy through unchanged. E.g.
      // {2, '\0', '.'} gives "%1.", and a char of value 1 gives "%2".
      int        NumSkips;

      int        j;
      int        stl;
      char        c;
      String    Text = "decimal";   // default

      stl = cListText[ 0];
      // Each input char yields at most two output chars, so twice the input length is always
      // enough room.
      char    []tdstrItem = new char[ cListText.Length * 2];

      j = 0;
      // j advances once in the loop header and once more in the placeholder branch, to make room
      // for the extra '%'.
      for( NumSkips = 0; NumSkips < stl; NumSkips++, j++) {
        c = cListText[ NumSkips + 1];

        if( c <= '\b') {
          tdstrItem[ j] = '%';
          j++;
          tdstrItem[ j] = (char)('1' + (c - '\0'));
          }
        else
          tdstrItem[ j] = c;
        }

      // Only the first j chars are kept, so a count of 0 yields an empty string.
      Text = new String( tdstrItem, 0, j);

      return Text;
      }

//----------------------------------------------------------------------------

    internal string XlateXmlNumType(
         ClsRtfOut   rtf,
         int      NumType)
      {

      // LT_NUMBER and any type not listed map to "decimal", while LT_TX_THOUSANDS and the whole
      // LT_TX_1..LT_TX_4 range map to "chineseCounting".
      string    Type = "decimal";

      if( NumType == LT_SOLID )
        Type = "bullet";

      else if( NumType == LT_NUMBER )
        Type = "decimal";

      else if( NumType == LT_UPPER_ROMAN )
        Type = "upperRoman";

      else if( NumType == LT_LOWER_ROMAN )
        Type = "lowerRoman";

      else if( NumType == LT_UPPER_ALPHA )
        Type = "upperLetter";

      else if( NumType == LT_LOWER_ALPHA )
        Type = "lowerLetter";

      else if( NumType == LT_ORDINAL )
        Type = "ordinal";

      else if( NumType == LT_CARDINAL_TEXT )
        Type = "cardinalText";

      else if( NumType == LT_ORDINAL_TEXT )
        Type = "ordinalText";

      else if( NumType == LT_HEBREW_DIGITS )
        Type = "hebrew1";

      else if( NumType == LT_JT_LEGAL )
        Type = "japaneseLegal";

      else if( NumType == LT_TX_THOUSANDS )
        Type = "chineseCounting";

      else if( NumType >= LT_TX_1 && NumType <= LT_TX_4 )
        Type = "chineseCounting";

      else if( NumType == LT_JT_NUMBER )
        Type = "decimalZero";

      else if( NumType == LT_NONE )
        Type = "none";

      return Type;
      }

//----------------------------------------------------------------------------

    internal bool WriteXmlFontTable(
      ClsRtfOut   rtf,
      int         ParentBuf)

    {

    int SaveBuf = rtf.CurXmlBuf;
    int PartBuf;

    String fullname = "";

    if( !(rtf.TotalXmlBufs < rtf.MaxXmlBufs) ) ExpandXmlBufTable( rtf);

    PartBuf = rtf.TotalXmlBufs++;
    rtf.XmlBuf[ PartBuf] = new ClsXmlBuf();
    rtf.XmlBuf[ PartBuf].IsOpen = false;
    rtf.XmlBuf[ PartBuf].type = XMT_XML;
    rtf.XmlBuf[ PartBuf].HiComp = true;
    rtf.XmlBuf[ PartBuf].compress = true;
    rtf.XmlBuf[ PartBuf].name = "word/fontTable.xml";

    if( !AllocXmlBuf( rtf, PartBuf, XMO_DEF_BUFSIZE) )
      return false;

    SwitchXmlBuf( rtf, PartBuf);

    WriteXmlText( rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
    OpenXmlBlock( rtf, "w:fonts", false);

    WriteXmlText( rtf, "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" ");
    WriteXmlText( rtf, "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" ");
    WriteXmlText( rtf, ">");

    int  i;

    // Fonts with no typeface are skipped, and so is a typeface already seen at a lower index,
    // compared with strcmpi. Each face name therefore appears once, at its first position.
    for( i = 0; i < e.TotalFonts; i++) {
      if( e.TerFont[ i].TypeFace == null || e.TerFont[ i].TypeFace.Length == 0)
        continue;

      int    j;

      // The inner loop stops at the first earlier match, so j reaches i only when there is none;
      // the cost grows with the square of TotalFonts.
      for( j = 0; j < i; j++)
        if( strcmpi( e.TerFont[ i].TypeFace, e.TerFont[ j].TypeFace) == 0)
          break;

      if( j != i)
        continue;

      if( OpenXmlBlock( rtf, "w:font", false)) {
        // A null tag name writes only the w:name attribute into the open w:font tag, and the ">"
        // that follows ends that tag.
        WriteXmlTagStr( rtf, null, "w:name", e.TerFont[ i].TypeFace, false);
        WriteXmlText( rtf, ">");

        int     CharSet = e.TerFont[ i].CharSet;
        int     FontFamily;
        string  p;

        // Charset 2 is written as 0 only for these two faces; every other face keeps its stored
        // value.
        if( CharSet == 2 &&
            (strcmpi( e.TerFont[ i].TypeFace, "Times New Roman") == 0 ||
             strcmpi( e.TerFont[ i].TypeFace, "Arial") == 0)) {
          CharSet = 0;
          }

        fullname = hex( CharSet);
        WriteXmlTagStr( rtf, "w:charset", "w:val", fullname, true);

        FontFamily = e.TerFont[ i].FontFamily;

        // Families other than the five listed are written as "nil".
        if( FontFamily == FF_ROMAN )
          p = "roman";
        else if( FontFamily == FF_SWISS )
          p = "swiss";
        else if( FontFamily == FF_MODERN )
          p = "modern";
        else if( FontFamily == FF_SCRIPT )
          p = "script";
        else if( FontFamily == FF_DECORATIVE )
          p = "decor";
        else
          p = "nil";

        WriteXmlTagStr( rtf, "w:family", "w:val", p, true);

        CloseXmlBlock( rtf, "w:font");
        }
      }

    CloseXmlBlock( rtf, "w:fonts");

    if( rtf.XmlBuf[ ParentBuf].RelBuf > 0) {
      String RelId = String.Format( "rId{0}", PartBuf);

      SwitchXmlBuf( rtf, rtf.XmlBuf[ ParentBuf].RelBuf);
      AddRelationship( rtf, RelId, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/fontTable", "fontTable.xml");
      }

    AddContentType( rtf, "/word/fontTable.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.fontTable+xml");

    SwitchXmlBuf( rtf, SaveBuf);
    return true;

    }

//----------------------------------------------------------------------------


    internal bool WriteXmlAppProps(
      ClsRtfOut   rtf)

    {

    // There is no ParentBuf here, so no relationship is added, only the content type. The Company
    // element is always written, and stays empty when pRtfInfo[4] is null.
    int SaveBuf = rtf.CurXmlBuf;
    int PartBuf;

    if( !(rtf.TotalXmlBufs < rtf.MaxXmlBufs) ) ExpandXmlBufTable( rtf);

    PartBuf = rtf.TotalXmlBufs++;
    rtf.XmlBuf[ PartBuf] = new ClsXmlBuf();
    rtf.XmlBuf[ PartBuf].IsOpen = false;
    rtf.XmlBuf[ PartBuf].type = XMT_XML;
    rtf.XmlBuf[ PartBuf].HiComp = true;
    rtf.XmlBuf[ PartBuf].compress = true;
    rtf.XmlBuf[ PartBuf].name = "docProps/app.xml";

    if( !AllocXmlBuf( rtf, PartBuf, XMO_DEF_BUFSIZE) )
      return false;

    SwitchXmlBuf( rtf, PartBuf);

    WriteXmlText( rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
    OpenXmlBlock( rtf, "Properties", false);

    WriteXmlText( rtf, "xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties\" ");
    WriteXmlText( rtf, "xmlns:vt=\"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes\" ");
    WriteXmlText( rtf, ">");

    if( OpenXmlBlock( rtf, "Company", true)) {
      if( e.pRtfInfo[ 4] != null)
        WriteXmlParseText( rtf, e.pRtfInfo[ 4]);

      CloseXmlBlock( rtf, "Company");
      }

    CloseXmlBlock( rtf, "Properties");

    AddContentType( rtf, "/docProps/app.xml", "application/vnd.openxmlformats-officedocument.extended-properties+xml");

    SwitchXmlBuf( rtf, SaveBuf);
    return true;
    }


    /// <summary>
    /// Like WriteXmlAppProps, this takes no parent buffer and registers only a content type. Each
    /// Dublin Core element is always emitted and stays empty when its pRtfInfo slot is null; slots
    /// 0, 1, 2, 7 and 8 feed title, subject, creator, keywords and description.
    /// </summary>
    internal bool WriteXmlCoreProps(
      ClsRtfOut   rtf)

    {

    int SaveBuf = rtf.CurXmlBuf;
    int PartBuf;

    if( !(rtf.TotalXmlBufs < rtf.MaxXmlBufs) ) ExpandXmlBufTable( rtf);

    PartBuf = rtf.TotalXmlBufs++;
    rtf.XmlBuf[ PartBuf] = new ClsXmlBuf();
    rtf.XmlBuf[ PartBuf].IsOpen = false;
    rtf.XmlBuf[ PartBuf].type = XMT_XML;
    rtf.XmlBuf[ PartBuf].HiComp = true;
    rtf.XmlBuf[ PartBuf].compress = true;
    rtf.XmlBuf[ PartBuf].name = "docProps/core.xml";

    if( !AllocXmlBuf( rtf, PartBuf, XMO_DEF_BUFSIZE) )
      return false;

    SwitchXmlBuf( rtf, PartBuf);

    WriteXmlText( rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
    OpenXmlBlock( rtf, "cp:coreProperties", false);

    WriteXmlText( rtf, "xmlns:cp=\"http://schemas.openxmlformats.org/package/2006/metadata/core-properties\" ");
    WriteXmlText( rtf, "xmlns:dc=\"http://purl.org/dc/elements/1.1/\" ");
    WriteXmlText( rtf, "xmlns:dcterms=\"http://purl.org/dc/terms/\" ");
    WriteXmlText( rtf, "xmlns:dcmitype=\"http://purl.org/dc/dcmitype/\" ");
    WriteXmlText( rtf, "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" ");
    WriteXmlText( rtf, ">");

    if( OpenXmlBlock( rtf, "dc:title", true)) {
      if( e.pRtfInfo[ 0] != null)
        WriteXmlParseText( rtf, e.pRtfInfo[ 0]);

      CloseXmlBlock( rtf, "dc:title");
      }

    if( OpenXmlBlock( rtf, "dc:subject", true)) {
      if( e.pRtfInfo[ 1] != null)
        WriteXmlParseText( rtf, e.pRtfInfo[ 1]);

      CloseXmlBlock( rtf, "dc:subject");
      }

    if( OpenXmlBlock( rtf, "dc:creator", true)) {
      if( e.pRtfInfo[ 2] != null)
        WriteXmlParseText( rtf, e.pRtfInfo[ 2]);

      CloseXmlBlock( rtf, "dc:creator");
      }

    if( OpenXmlBlock( rtf, "cp:keywords", true)) {
      if( e.pRtfInfo[ 7] != null)
        WriteXmlParseText( rtf, e.pRtfInfo[ 7]);

      CloseXmlBlock( rtf, "cp:keywords");
      }

    if( OpenXmlBlock( rtf, "dc:description", true)) {
      if( e.pRtfInfo[ 8] != null)
        WriteXmlParseText( rtf, e.pRtfInfo[ 8]);

      CloseXmlBlock( rtf, "dc:description");
      }


    // lastModifiedBy and revision are always written as empty elements.
    if( OpenXmlBlock( rtf, "cp:lastModifiedBy", true)) {
      CloseXmlBlock( rtf, "cp:lastModifiedBy");
      }

    if( OpenXmlBlock( rtf, "cp:revision", true)) {
      CloseXmlBlock( rtf, "cp:revision");
      }

    String d;

    // The start tag is opened with false so the xsi:type attribute fits before ">". Created and
    // modified both take their text from the same FormatXmlDateTime call with null.
    if( OpenXmlBlock( rtf, "dcterms:created", false)) {
      WriteXmlTagStr( rtf, null, "xsi:type", "dcterms:W3CDTF", false);
      WriteXmlText( rtf, ">");

      d = FormatXmlDateTime( rtf, null);
      WriteXmlText( rtf, d);

      CloseXmlBlock( rtf, "dcterms:created");
      }

    if( OpenXmlBlock( rtf, "dcterms:modified", false)) {
      WriteXmlTagStr( rtf, null, "xsi:type", "dcterms:W3CDTF", false);
      WriteXmlText( rtf, ">");

      d = FormatXmlDateTime( rtf, null);
      WriteXmlText( rtf, d);

      CloseXmlBlock( rtf, "dcterms:modified");
      }


    CloseXmlBlock( rtf, "cp:coreProperties");

    AddContentType( rtf, "/docProps/core.xml", "application/vnd.openxmlformats-package.core-properties+xml");

    SwitchXmlBuf( rtf, SaveBuf);
    return true;
    }

//----------------------------------------------------------------------------
//          XML Tag Handling Functions
//----------------------------------------------------------------------------

    internal bool WriteXmlTag(
       ClsRtfOut  rtf,
       String  TagName,
       bool    EndTag)

    {

    // A name with EndTag true yields "<name/>", and EndTag false yields "<name " for attributes to
    // follow. An empty name with EndTag true writes only "/>", closing a tag left open earlier.
    String        tag = "";

    if( TagName != null && TagName.Length > 0) {
      tag = "<";

      tag += TagName;

      if (!EndTag)
        tag += " ";
      }

    if (EndTag)
      tag += "/>";

    WriteXmlText( rtf, tag);

    return true;
    }

//----------------------------------------------------------------------------

    internal bool OpenXmlBlock(
       ClsRtfOut  rtf,
       String  TagName,
       bool    EndTag)

    {

    // EndTag true gives a complete start tag "<name>", while false gives "<name " and the caller
    // must write ">". It always returns true, so the if tests at call sites never skip a block.
    String        tag = "";

    if( TagName != null && TagName.Length > 0) {
      tag = "<";

      tag += TagName;

      if (!EndTag)
        tag += " ";
      }

    if (EndTag)
      tag += ">";

    WriteXmlText( rtf, tag);

    return true;
    }

//----------------------------------------------------------------------------

    internal bool CloseXmlBlock(
       ClsRtfOut  rtf,
       String  TagName)

    {
    // Writes "</name>", and nothing at all for a null or empty name.
    String        tag = "";

    if( TagName != null && TagName.Length > 0) {
      tag = "</";

      tag += TagName;

      tag += ">";

      WriteXmlText( rtf, tag);
      }

    return true;
    }

//----------------------------------------------------------------------------

    internal bool WriteXmlTagInt(
       ClsRtfOut  rtf,
       String  TagName,
       String  AttribName,
       int     val,
       bool    EndTag)

    {
    // A null or empty tag name appends only the attribute text to a tag that is already open, and
    // EndTag true adds "/>". E.g. ("w:start", "w:val", 1, true) writes <w:start w:val="1" />.
    String        tag = "";

    if( TagName != null && TagName.Length > 0) {
      tag = "<";

      tag += TagName;

      tag += " ";
      }

    if( AttribName != null && AttribName.Length > 0) {
      String str = String.Format( "{0}=\"{1}\" ", AttribName, val);

      tag += str;
      }

    if (EndTag)
      tag += "/>";

    WriteXmlText( rtf, tag);

    return true;
    }

//----------------------------------------------------------------------------

    internal bool WriteXmlTagBool(
       ClsRtfOut  rtf,
       String  TagName,
       String  AttribName,
       bool    val,
       bool    EndTag)

    {
    String        tag = "";

    if( TagName != null && TagName.Length > 0) {
      tag = "<";

      tag += TagName;

      tag += " ";
      }

    if( AttribName != null && AttribName.Length > 0) {
      bool      WriteAttrib = true;

      // In WordprocessingML an on/off element with no w:val counts as on, so a true w:val is left
      // out; any other attribute name, or a false value, is written as "true" or "false".
      if( strcmpi( AttribName, "w:val") == 0 && val)
        WriteAttrib = false;

      if( WriteAttrib) {
        String str = String.Format( "{0}=\"{1}\" ", AttribName, val ? "true" : "false");

        tag += str;
      }
    }

    if (EndTag)
      tag += "/>";

    WriteXmlText( rtf, tag);

    return true;
    }

//----------------------------------------------------------------------------

    internal bool WriteXmlTagStr(
       ClsRtfOut  rtf,
       String  TagName,
       String  AttribName,
       String  val,
       bool    EndTag)

    {
    String        tag = "";

    if( TagName != null && TagName.Length > 0) {
      tag = "<";

      tag += TagName;

      tag += " ";
      }

    if( AttribName != null && AttribName.Length > 0) {
      // The value is escaped before it goes inside the quotes, so val must not be null whenever an
      // attribute name is given.
      String    sTemp = XlateXmlString( rtf, val);
      String str = String.Format( "{0}=\"{1}\" ", AttribName, sTemp);

      tag += str;
      }

    if (EndTag)
      tag += "/>";

    WriteXmlText( rtf, tag);

    return true;
    }

//----------------------------------------------------------------------------
    internal string  XlateXmlString(
       ClsRtfOut  rtf,
       String  str)

    {
    // Replaces <, >, & and the double quote with entity references and copies every other char,
    // e.g. a<b & "c" becomes a&lt;b &amp; &quot;c&quot;. str must not be null because its Length
    // is read first.
    String        ss = "";
    char          c;

    int           i;
    int           slen = str.Length;

    for( i = 0; i < slen; i++) {
      c = str[ i];

      if( c == '<' )
        ss += "&lt;";
      else if( c == '>' )
        ss += "&gt;";
      else if( c == '&' )
        ss += "&amp;";
      else if( c == '"' )
        ss += "&quot;";
      else
        ss += c;
      }

    return ss;
    }
  }
}
