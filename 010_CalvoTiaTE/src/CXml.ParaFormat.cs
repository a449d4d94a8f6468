namespace CalvoTia.TE {
using System.Xml;  

   
//+=========================================================================
//  Xml functions
//
//  This part of the file is responsible for converting XML back to Rft format
//  so that the end result is rendered just like an imported RTF file would look

//+=========================================================================
//              
internal partial class CXml : COp {

//+=========================================================================
//  Paragraph formatting
//+========================================================================= 
//              
internal bool DoXmlParaFmt(tc.ClsRtf rtf, bool begin, string ele, int EleLen) { 
string aval;
tc.StrRtfGroup[] g = rtf.group;
int idx;
int gi = rtf.GroupLevel;

// -begin <w:p> or  -begin <w:p rsid...>
if (begin && True(g[gi].XmgFlags3 & 1) && !XmlCmp(ele, EleLen, "w:pStyle")) {
   if (g[gi].CurTblStyle >= 0) ApplyXmlTableStyle(rtf, "", 2); 
      // clear old table style from self cell paragraphs if any
   if (False(g[gi].XmgFlags2 & 256) || g[gi].CurTblStyle<0) InitGroupFromStyle(rtf, 0, 2, true);                    
      // add Normal style if there is no style
   tc.ResetUintFlag(ref g[gi].XmgFlags3, 1);
   }  

//------------ -end <w:pPr>
// apply list formatting after paragraph properties have been set
if (!begin && XmlCmp(ele, EleLen, "w:pPr")) {
   // A numId without an ilvl takes the outline level from the style when one was set, and level 0
   // otherwise. ParaMask bit 2 is then marked so later code treats the level as known.
   if (False(g[gi].ParaMask&2) && True(g[gi].ParaMask&1)) {
      g[gi].ListLvl = tc.Iif(True(g[gi].ParaMask&4), g[gi].OutlineLevel, 0);   
         // list level not found, use outline level from paragraph style
      g[gi].ParaMask |= 2;
      }

   if (True(g[gi].ParaMask&1)) {       // list prop is set
      int ls = g[gi].RtfLs, lvl = g[gi].ListLvl;
      // numId=0 on the paragraph itself removes the list. The indents the list had set are put
      // back to the style's values from before the list, unless the paragraph set its own indents.
      if (True(g[gi].XmgFlags&2)) {  // ls has just been set, otherwise list refers to para style  
         if  (ls>0) AddXmlListParaPropsToGroup(rtf, ls, lvl);
         else {                       // list has been removed from this paragraph
            if (False(g[gi].ParaMask&8192)) {   // restore left indent from paragraph style
               int styid = g[gi].ParaStyId;
               g[gi].LeftIndent = 0;
               // LeftIndentNoList is trusted only when the style recorded it (mask 0x08000000).
               // Otherwise the indent falls back to 0.
               if (True(e.StyleId[styid].ParaMask&0x08000000)) g[gi].LeftIndent = e.StyleId[styid].LeftIndentNoList;
               }
            if (False(g[gi].ParaMask&0x80000)) {      // restore first indent from paragraph style
               int styid = g[gi].ParaStyId;
               g[gi].FirstIndent = 0;
               if (True(e.StyleId[styid].ParaMask&0x10000000)) g[gi].FirstIndent = e.StyleId[styid].FirstIndentNoList;
               }
            }   
         }   
      else AddXmlListParaPropsToGroup(rtf, ls, lvl);    
      }

 // A paragraph marked bidi that has just set its list gets right alignment when no center, right
 // or justify flag is set. Flag 1024 forces right; an explicit right flag is cleared, so in RTL a
 // "right" value comes out as the opposite edge.
 if (True(g[gi].XmgFlags&2) && g[gi].flow==2) {              //  bi-directional justification support
    if (False(g[gi].flags&(2051))) g[gi].flags |= 2;         // default to right for RTL
    else if (True(g[gi].flags&1024)) {       // set to force stayalign
      tc.ResetUintFlag(ref g[gi].flags, 1024);
      g[gi].flags |= 2;
      }
    else if (True(g[gi].flags&2))   // clear right stayalign if requested
      tc.ResetUintFlag(ref g[gi].flags, 2);
    }

 if (True(g[gi].XmgFlags&0x10000)) {      // override character formatting (used for list numbers)
    // This works on a copy and writes a copy back, so the list-number level object is never
    // changed in place while other holders may still share it.
    tc.StrListLevel pc = rtf.pListLevel.Copy();
    pc.LeftIndent = g[gi].LeftIndent;
    pc.FirstIndent = g[gi].FirstIndent;
    pc.TabId = NewTabId(0, g[gi].tab);
    pc.ParaMask = g[gi].ParaMask;
    rtf.pListLevel = pc.Copy();
    }

 else if (True(g[gi].XmgFlags2&0x8000) && gi>0)   // line paragraph in self cell
    SetXmlTableStyleParaProp(rtf, ref e.TblStyle[rtf.CurTblStyle].item[rtf.CurTblStyleItem], false);

 // When the list changed at this level, the tabs taken from the previous list are dropped.
 if (True(g[gi].XmgFlags&2)) ClearXmlGroupTabStops(rtf);   // delete prior list tabs if list changed at current level
 tc.ResetUintFlag(ref g[gi].XmgFlags, 8);   // para has been processed
 return true;
 }
 
// ******************************** not paragraph props ********************************* //

 if (True(g[gi].XmgFlags&4)) return DoXmlCharFmt(rtf, begin, ele, EleLen);        // character props
 if (True(g[gi].XmgFlags&0x400000)) return DoXmlSectFmt(rtf, begin, ele, EleLen);   // section props

// ********************************** begin <w:rPr> elements ************************************ //
 if (XmlCmp(ele, EleLen, "w:rPr")) {
    if (begin) {
       // Once MAX_RTF_GROUPS is reached, run properties are written into the current paragraph
       // group instead of a nested one.
       if (rtf.GroupLevel+1 < MAX_RTF_GROUPS) {     // <w:rPr> increase nested level 
          rtf.GroupLevel++;   
          // The new run group starts as a copy of the paragraph group, so run formatting inherits
          // the paragraph's state.
          rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel-1].Copy();    // inherit first part of paragraph
          gi = rtf.GroupLevel;
          }
       InitXmlRunProps(rtf);
       g[gi].XmgFlags |= 0x04;
       }
    return true;
    }

 // -begin <w:sectPr> 
 if (XmlCmp(ele, EleLen, "w:sectPr")) {    
    if (begin) {
       ToRtfControl(rtf, "sectd", 0);
       rtf.sect.BorderType = 0;
       for (int i=0;i<4;i++) rtf.sect.BorderWidth[i] = rtf.sect.BorderSpace[i] = 0;
       rtf.sect.BorderColor = tc.CLR_AUTO;
       g[gi].XmgFlags |= 0x00c00000;
       }
    return true;
    }

 // -begin <w:pStyle> 
 if (XmlCmp(ele, EleLen, "w:pStyle")) {    
    // The style is looked up by id without regard to case. An unknown id leaves the current
    // formatting unchanged.
    if (begin && False(g[gi].XmgFlags&0x200) && XmlAttrib(rtf, "val", out aval)) {
       for (idx=0; idx<rtf.TotalXmlStyles; idx++)
          if (strcmpi(rtf.style[idx].id, aval) == 0) break;
       if (idx < rtf.TotalXmlStyles) {
          InitGroupFromStyle(rtf, idx, 2, true);
          tc.ResetUintFlag(ref g[gi].XmgFlags3, 1);
          }
       }
    return true;
    }     

 // -begin <w:cnfStyle>   
 if (XmlCmp(ele, EleLen, "w:cnfStyle")) {  
    if (begin) {
       if (XmlAttrib(rtf, "val", out aval)) ApplyXmlTableStyle(rtf, aval, 3);  // apply table style flags        
       }
    return true;
    }   

// begin/end <w:numPr>
 if (XmlCmp(ele, EleLen, "w:numPr")) {      
    return true;
    }

 
// begin <w:numId>
 if (XmlCmp(ele, EleLen, "w:numId")) {      
    // numId, ilvl and outlineLvl inside a list-style definition (XmgFlags 0x8000) are ignored
    // here.
    if (begin && False(g[gi].XmgFlags&0x8000) && XmlAttrib(rtf, "val", out aval)) {  // not in list style
       g[gi].RtfLs = ToInt(aval);
       g[gi].ParaMask |= 1;
       }
    return true;
    }

// begin <w:ilvl>
 if (XmlCmp(ele, EleLen, "w:ilvl")) {           
    if (begin && False(g[gi].XmgFlags&0x8000) && XmlAttrib(rtf, "val", out aval)) {  // not in list style
       g[gi].ListLvl = ToInt(aval);
       g[gi].ParaMask |= 2;
       }
    return true;
    } 
    
 // begin <w:outlineLvl>   
 if (XmlCmp(ele, EleLen, "w:outlineLvl")) {                
    if (begin && False(g[gi].XmgFlags&0x00008000) && XmlAttrib(rtf, "val", out aval)) {  // not in list style
       g[gi].OutlineLevel = ToInt(aval);
       g[gi].ParaMask |= 4;
       }
    return true;
    }     

       
 // -begin <w:jc> 
 if (XmlCmp(ele, EleLen, "w:jc")) {            
    if (begin) {
       if (XmlAttrib(rtf, "val", out aval)) {
          // All alignment bits are cleared first so that a new jc replaces the old one instead of
          // combining with it. A jc without val leaves the paragraph left aligned.
          tc.ResetUintFlag(ref g[gi].flags, 0x803);                  // clear align flags
          if (strcmpi(aval,"center") == 0) g[gi].flags |= 1;
          else if (strcmpi(aval,"right") == 0) g[gi].flags |=2;
          else if (strcmpi(aval,"both") == 0) g[gi].flags |= 0x800;
          else if (strcmpi(aval,"distribute") == 0) g[gi].flags |= 0x200800;
          }  
       else tc.ResetUintFlag(ref g[gi].flags, 0x803);  
        g[gi].ParaMask |= 8;      // this is view as paragraph property
       }
    return true;
    }  

 // -begin<w:keepLines>  
 if (XmlCmp(ele, EleLen, "w:keepLines")) {          
    if (begin) {
       if (XmlAttribVal(rtf)) g[gi].flags |= 0x4000; else tc.ResetUintFlag(ref g[gi].flags, 0x4000);
       g[gi].ParaMask |= 16;          
       }
    return true;
    }  

 // -begin<w:keepNext>   
 if (XmlCmp(ele, EleLen, "w:keepNext")) {          
    if (begin) {
       if (XmlAttribVal(rtf)) g[gi].flags |= 0x8000; else tc.ResetUintFlag(ref g[gi].flags, 0x8000);
       g[gi].ParaMask |= 32;          
       }   
    return true;
     }

 // -begin<w:widowControl>   
 if (XmlCmp(ele, EleLen, "w:widowControl")) {         
    if (begin)  {
       if (XmlAttribVal(rtf)) g[gi].pflags |= 0x0020; else tc.ResetUintFlag(ref g[gi].pflags, 32);
       g[gi].ParaMask |= 64;                
       }
    return true;
    }

 // -begin<w:contextualSpacing>   
 if (XmlCmp(ele, EleLen, "w:contextualSpacing")) {         
    if (begin)  {
       if (XmlAttribVal(rtf)) g[gi].flags |= 0x0010_0000; else tc.ResetUintFlag(ref g[gi].flags, 0x0010_0000);
       g[gi].ParaMask |= 0x00020000;                
       }
    return true;
    }
    
   // -begin<w:pageBreakBefore>   
 if (XmlCmp(ele, EleLen, "w:pageBreakBefore")) {        
    if (begin) {
       if (XmlAttribVal(rtf)) g[gi].pflags |= 0x0040; else tc.ResetUintFlag(ref g[gi].pflags, 64);
       g[gi].ParaMask |= 128;                
       }    
    return true;
    }

 // -begin <w:pBdr>   
 if (XmlCmp(ele, EleLen, "w:pBdr")) {       
    if (begin) g[gi].XmgFlags |= 0x0040; else tc.ResetUintFlag(ref g[gi].XmgFlags, 64);
    g[gi].ParaMask |= 256;               

//------------ -begin/end <w:top>   
 } else if (True(g[gi].XmgFlags&0x0040)) {      // check for paragraph border element
    if (XmlCmp(ele, EleLen, "w:top")) {       
       if (begin) {
          SetXmlParaBorder(rtf, 0x010, 0);
          g[gi].ParaMask2 |= 0x04;
          }
       }

 // -begin <w:bottom> 
    else if (XmlCmp(ele, EleLen, "w:bottom")) {
       if (begin) {
          SetXmlParaBorder(rtf, 0x0020, 1);
          g[gi].ParaMask2 |= 0x08;
          }
       }

 // -begin <w:left>  
    else if (XmlCmp(ele, EleLen, "w:left")) {
       if (begin) {
          SetXmlParaBorder(rtf, 0x0040, 2);
          g[gi].ParaMask2 |= 0x01; }
       }

 // -begin <w:right>   
    else if (XmlCmp(ele, EleLen, "w:right")) { 
       if (begin) {
          SetXmlParaBorder(rtf, 0x0080, 3);
          g[gi].ParaMask2 |= 0x02; }
       }

 // -begin <w:between>   
    else if (XmlCmp(ele, EleLen, "w:between")) { 
       if (begin) {
          SetXmlParaBorder(rtf, 0x00010000, 18);
          g[gi].ParaMask2 |= 0x10; }
       }
    } 


 // -begin <w:shd>   
 else if (XmlCmp(ele, EleLen, "w:shd")) {       
    if (begin) {
       if (XmlAttrib(rtf, "fill", out aval)) {
          g[gi].ParaBkColor = GetXmlHexColor(rtf, aval, tc.CLR_WHITE);
          g[gi].ParaMask |= 0x400;
          }
       if (XmlAttrib(rtf, "val", out aval)) {
          if (strcmpi(aval, "clear") == 0) g[gi].ParShading = 0; 
          else if (strcmpi(aval, "solid") == 0) g[gi].ParShading = MAX_RTF_GROUPS;
          else if (aval.IndexOf("pct-")==0)  {
             // "pct-" is checked before "pct" because "pct" would also match it. The percentage is
             // stored times 100, so pct25 becomes 2500.
             g[gi].ParShading = ToInt(aval.Substring(4)) * 100;
             }
          else if (aval.IndexOf("pct")==0) {
             g[gi].ParShading = ToInt(aval.Substring(3)) * 100;
             }
          g[gi].ParaMask |= 0x200;   
          }
       if (XmlAttrib(rtf, "color", out aval) && aval != "auto") {  // color
          int color = ToColorRef(GetXmlHexColor(rtf, aval, tc.CLR_WHITE));
          // ToColorRef packs the colour as 0x00BBGGRR, so red is the low byte. The colour is
          // rebuilt in the same order below.
          int r = color & 0x00ff, g1 = (color >>8) & 0x00ff, b = (color >>16) & 0x00ff;  // color rgb

          if (True(g[gi].ParaMask&0x0200)) {   // gray fill value, adjust gray cell fill if required
             int shade = g[gi].ParShading;
             // A shading percentage together with a pattern colour is folded into one background
             // colour. Each RGB channel is scaled by shade/MAX_RTF_GROUPS; for example, 50 percent
             // shading gives pct50 = 5000, so every channel becomes channel*5000/MAX_RTF_GROUPS.
             // The shading is then cleared so it is not applied a second time.
             r = MulDiv(r, shade, MAX_RTF_GROUPS);
             g1 = MulDiv(g1, shade, MAX_RTF_GROUPS);
             b = MulDiv(b, shade, MAX_RTF_GROUPS);
             tc.ResetUintFlag(ref g[gi].ParaMask, 0x0200);
             g[gi].ParShading = 0;
             }
          g[gi].ParaBkColor = ToColor(b<<16|g1<<8|r);  
          }
       }     
    }  

//------------ -begin <w:tabs> 
 else if (XmlCmp(ele, EleLen, "w:tabs")) {    
    if (begin) {
       g[gi].XmgFlags |= 0x80;
       g[gi].ParaMask |= 0x0800;              // save explicit tabs  
       }
    else  tc.ResetUintFlag(ref g[gi].XmgFlags, 128);
    }  

//------------ -begin/end <w:tab>   
 else if (True(g[gi].XmgFlags&0x80)) {      // inside tabs 
    if (XmlCmp(ele, EleLen, "w:tab")) {       
       if (begin) {
          int pos = 0, type = 0, flags = 0, Idx = g[gi].tab.count;
          // At most 20 tab stops are kept per group. Any further tab elements are ignored, and
          // that includes clear requests.
          if (Idx < 20) {
             bool remove = false;
             if (XmlAttrib(rtf, "pos", out aval)) pos = ToInt(aval);
             if (XmlAttrib(rtf, "leader", out aval)) {
                if (strcmpi(aval, "none") == 0) flags = 0;
                else if (strcmpi(aval, "dot") == 0) flags = 1;
                else if  (strcmpi(aval, "heavy") == 0)  flags = 1;  
                else if  (strcmpi(aval, "middleDot") == 0) flags = 1;                  
                else if  (strcmpi(aval, "hyphen") == 0) flags = 2;
                else if  (strcmpi(aval, "underscore") == 0) flags = 4;
                }
             if (XmlAttrib(rtf, "val", out aval)) {
                if (strcmpi(aval, "clear") == 0) {  // remove tabstop at position Pos from list
                   if (True(g[gi].XmgFlags&0x0200)) type = 4;    // paraph number, not required now but kept for compatibility     

                   else {
                      if (XmlAttrib(rtf, "pos", out aval)) {
                         pos = ToInt(aval);
                         // A clear removes the first stop at that exact position by moving the
                         // later stops down one place. If no stop matches, nothing changes and
                         // nothing is added.
                         for (int j=0; j<Idx; j++) {
                            if (g[gi].tab.pos[j]==pos) {  // delete this tabstop
                               for (int k=j; k<Idx-1;k++) {
                                  g[gi].tab.type[k] = g[gi].tab.type[k+1];
                                  g[gi].tab.pos[k] = g[gi].tab.pos[k+1];
                                  g[gi].tab.flags[k] = g[gi].tab.flags[k+1];
                                  }
                               g[gi].tab.count--;
                               break;
                               }
                            }
                         }
                      remove = true;
                      }
                   }
                else if (strcmpi(aval, "left") == 0) type = 0;
                else if (strcmpi(aval, "center") == 0) type = 2;
                else if (strcmpi(aval, "right") == 0) type = 1;
                else if (strcmpi(aval, "decimal") == 0) type = 3;
                if (!remove) AddXmlTabStop(rtf, pos, type, flags);   // add tabstop
                }
            }
         }
       }
   }

//-------- -begin <w:spacing>      
 else if (XmlCmp(ele, EleLen, "w:spacing"))  {
    if (begin) {
       if (XmlAttrib(rtf, "before", out aval)) {
          g[gi].SpaceBefore = ToInt(aval);
          g[gi].ParaMask |= 0x00200000;
          }
       if (XmlAttrib(rtf, "after", out aval)) {
          g[gi].SpaceAfter = ToInt(aval);
          g[gi].ParaMask |= 0x00400000;
          }
       if (XmlAttrib(rtf, "line", out aval)) {
          g[gi].SpaceBetween = ToInt(aval);
          g[gi].ParaMask |= 0x00800000;
          }
       if (XmlAttrib(rtf, "lineRule", out aval)) {
          if (strcmpi(aval, "exact") == 0) {
             // Exact line height is kept as a negative SpaceBetween, and the sign marks it as
             // exact. This relies on the "line" attribute being read earlier in the same element.
             g[gi].SpaceBetween = -g[gi].SpaceBetween;
             g[gi].ParaMask |= 0x00800000;
             }
          else if (strcmpi(aval, "auto") == 0) {
             if (g[gi].SpaceBetween == FRAME_BORDER) {
                g[gi].flags |= 4;
                g[gi].LineSpacing = 0;
                }
             else if (g[gi].SpaceBetween > 0) { 
                // Auto line rule measures spacing in 240ths of a line, so it is stored as a
                // percent over single spacing. For example, line=360 gives MulDiv(120,100,240) =
                // 50, and line=480 gives 100.
                g[gi].LineSpacing = MulDiv((g[gi].SpaceBetween-240),100,240);
                g[gi].ParaMask |= 0x01000000;
                tc.ResetUintFlag(ref g[gi].flags, 4);
                }
             g[gi].SpaceBetween = 0;
             }
          }
       else if (True(g[gi].ParaMask&0x00800000) && g[gi].SpaceBetween == 240)
          g[gi].SpaceBetween = 0;      
       g[gi].ParaMask |= 0x00001000;
       }
    }

 // -begin <w:textAlignment>   
 else if (XmlCmp(ele, EleLen, "w:textAlignment")) {     
    if (begin) {
       if (XmlAttrib(rtf, "val", out aval)) {
          if (strcmpi(aval, "top") == 0) g[gi].TextVAlign = 1;                  
          else if (strcmpi(aval, "bottom") == 0) g[gi].TextVAlign = 2;            
          else if (strcmpi(aval, "center") == 0) g[gi].TextVAlign = 3;           
          else g[gi].TextVAlign = 0;
          g[gi].ParaMask |= 0x04000000;
          }
       }
    }

 // -begin <w:ind>   
 else if (XmlCmp(ele, EleLen, "w:ind")) {      
    if (begin) {
       // "start" is accepted as a synonym for "left". The value is also saved as the indent to
       // restore if a list is removed later.
       if (XmlAttrib(rtf, "left", out aval) || XmlAttrib(rtf, "start", out aval)) {
          g[gi].LeftIndent = ToInt(aval);
          g[gi].ParaMask |= 0x00002000;
          g[gi].LeftIndentNoList = ToInt(aval);       // store for restore who list is removed  
          g[gi].ParaMask |= 0x08000000;
         }     
       if (XmlAttrib(rtf, "right", out aval)) {
          g[gi].RightIndent = ToInt(aval);
          g[gi].ParaMask |= 0x00040000;
          }
       if (XmlAttrib(rtf, "firstLine", out aval)) {
          g[gi].FirstIndent = ToInt(aval);
          g[gi].ParaMask |= 0x00080000;
          g[gi].FirstIndentNoList = ToInt(aval);      // store for restore who list is removed  
          g[gi].ParaMask |= 0x10000000;
          }
       if (XmlAttrib(rtf, "hanging", out aval)) {
          // A hanging indent becomes a negative first-line indent. The saved no-list value keeps
          // the same negative amount.
          g[gi].FirstIndent = -ToInt(aval);
          g[gi].ParaMask |= 0x20080000;               // firstline + hanging flag 
          g[gi].FirstIndentNoList = -ToInt(aval);     // store for restore who list is removed  
          g[gi].ParaMask |= 0x10000000;
          }
       }
    }

 // -begin <w:bidi>    
 else if (XmlCmp(ele, EleLen, "w:bidi")) {      
    if (begin) {
       if (XmlAttribVal(rtf)) g[gi].flow = 2;      // bidirectional following RTL direction
       else g[gi].flow = 1;                        // may be explicit set to LTR direction
       g[gi].ParaMask |= 0x00010000;              // set par bidirectional flag
       }
    }

 // -begin <w:framePr>                
 else if (XmlCmp(ele, EleLen, "w:framePr")) {       
    // check frame style configuration in XmlTable or in nested header/footer section catpured 
    bool apply = true;   // apply this frame definition - look for special configuration styles
    // Inside a nested cell, the frame applies only when the parent cell is flagged 0x40, which the
    // code below sets once a frame has been read in a cell.
    if (e.RtfCurCellId>0 &&  e.cell[e.RtfCurCellId].level>0) {
       int parent = e.cell[e.RtfCurCellId].ParentCell;
       apply = True(e.CellAux[parent].flags & 0x40);       // apply frame only on first (origan) row
       }
    if (apply && True(g[gi].XmgFlags3&0x00002000)) apply = false;   // header/footer already with rpw frame

    if (apply && begin) {
       bool auto = false, defined = false;
       bool header = True(g[gi].XmgFlags&0x200);
       // Only the first frame outside a header counts as firstframe. Later frames, and all header
       // frames, fall back to margin vertical and text horizontal anchors when no anchor is given.
       bool firstframe = !header && False(g[gi].FrmFlags&0x02);
       g[gi].FrmFlags |= 0x02;
       g[gi].gflags |= 0xC0;   // assume page and margin vertical positioning
       if (XmlAttrib(rtf, "x", out aval)) {
          g[gi].ParaFrameInfo.x = ToInt(aval);
          }
       if (XmlAttrib(rtf, "xAlign", out aval)) {
          if (strcmpi(aval, "center") == 0) g[gi].FrmFlags |= 0x08;
          else if (strcmpi(aval, "right") == 0) g[gi].FrmFlags |= 0x04;
          else if (strcmpi(aval, "left") == 0) g[gi].ParaFrameInfo.x = 0;
          }
       if (XmlAttrib(rtf, "y", out aval)) {
          g[gi].ParaFrameInfo.y = ToInt(aval);
          }
       if (XmlAttrib(rtf, "yAlign", out aval)) {
          if (strcmpi(aval, "top") == 0) {
             g[gi].ParaFrameInfo.y = 0;
             if (False(g[gi].FrmFlags&0x20)) g[gi].FrmFlags |= 0x40;   // top default to margin for runin frames          
             }
          else if (strcmpi(aval, "center") == 0) g[gi].FrmFlags |= 0x02000000;
          else if (strcmpi(aval, "bottom") == 0) g[gi].FrmFlags2 |= 0x10;
          else if (strcmpi(aval, "inline") == 0) auto = true;
          }
       if (XmlAttrib(rtf, "w", out aval)) {
          g[gi].ParaFrameInfo.width = ToInt(aval);
          // A width of 0 means the frame is sized automatically. Any wrap attribute then turns
          // into no-wrap, whatever value it has.
          defined = g[gi].ParaFrameInfo.width == 0;
          }
       if (XmlAttrib(rtf, "h", out aval)) {
          int FrameHeight = ToInt(aval);
          // A negative height means an exact height, the same as hRule="exact". The absolute value
          // is stored.
          g[gi].ParaFrameInfo.height = System.Math.Abs(FrameHeight);
          if (FrameHeight<0) g[gi].FrmFlags |= 0x4000000;
          }
       if (XmlAttrib(rtf, "hRule", out aval)) {
          if (strcmpi(aval,"exact")==0) g[gi].FrmFlags |= 0x4000000;
          }
      if (XmlAttrib(rtf, "hSpace", out aval)) {
          g[gi].ParaFrameInfo.DistFromTextLeft = ToInt(aval);
          g[gi].ParaFrameInfo.DistFromTextRight = ToInt(aval);
          }
       if (XmlAttrib(rtf, "wrap", out aval)) {
          if (defined) g[gi].FrmFlags |= 0x2000;
          else {
             if (strcmpi(aval, "through") == 0) g[gi].FrmFlags |= 0x4000;
             else if (strcmpi(aval, "none") == 0) g[gi].FrmFlags |= 0x2000;                  // no text wrap around frame
             else if (strcmpi(aval, "notBeside") == 0) g[gi].FrmFlags |= 0x2000;        
             else if (strcmpi(aval, "tight") == 0) g[gi].FrmFlags2 |= 0x0100_0000;           
             }
          }

       if (XmlAttrib(rtf, "vAnchor", out aval)) {
          tc.ResetUintFlag(ref g[gi].FrmFlags, 0x60);
          if (strcmpi(aval, "page") == 0) g[gi].FrmFlags |= 0x20;
          else if (strcmpi(aval,"margin") == 0) g[gi].FrmFlags |= 0x40;
          }                 
       else {                                     // anchor attrib not defined
          if (header || !firstframe) {               // stacked or text boxes default to margin anchor
             tc.ResetUintFlag(ref g[gi].FrmFlags, 0x60);      // clear page and margin anchor flags
             g[gi].FrmFlags |= 0x40;
             }
          }

       if (XmlAttrib(rtf, "hAnchor", out aval)) {
          tc.ResetUintFlag(ref g[gi].FrmFlags, (3<<29)+1);
          if (strcmpi(aval, "text") == 0) g[gi].FrmFlags |= 0x40000000;
          else if (strcmpi(aval, "page") == 0) {
             g[gi].FrmFlags |= 1;
             g[gi].HPageGroup = gi;
            }
          }
       else {                   // anchor attrib not defined
          if (header || !firstframe) {                    // stacked or text boxes need text anchor
             tc.ResetUintFlag(ref g[gi].FrmFlags, (3<<29)+1);    // clear text/margin/page anchor samples
             g[gi].FrmFlags |= 0x01;
             }  
          g[gi].HPageGroup = gi;
          }              

       // An inline yAlign clears the anchors and vertical positions set above, so this step must
       // come after them.
       if (auto) {     // automatic frame position overrides
          tc.ResetUintFlag(ref g[gi].FrmFlags, 0x62);     // no margin/page anchor
          tc.ResetUintFlag(ref g[gi].gflags, 0xC0);       // no top/bottom specified
          g[gi].ParaFrameInfo.y = 0;
          }          

       if (e.RtfCurCellId>0) e.CellAux[e.RtfCurCellId].flags |= 0x40;  // frame inside cell

       g[gi].ParaMask |= 0x00100000;    // frame parameters in group
       }
    } 
 return true;
 }


//+=========================================================================
//  Set paragraph borders Xml format
//+=========================================================================
//
internal bool SetXmlParaBorder(tc.ClsRtf rtf, int BorderFlag, int BorderIndex) {
string aval;
tc.StrRtfGroup[] g = rtf.group;
int gi = rtf.GroupLevel;
//     <w:top  w:val="single" w:color="0000FF" w:sz="12" w:space="6"/>

 if (XmlAttrib(rtf, "val", out aval)) {
    // nil or none clears only this side's flag. The colour, space and width attributes are skipped
    // because of the early return.
    if (strcmpi(aval, "nil") == 0 || strcmpi(aval, "none") == 0) {   // disable border
       tc.ResetUintFlag(ref g[gi].flags, BorderFlag);   
       return true;
       }
    if (strcmpi(aval, "single") == 0) g[gi].flags |= BorderFlag;
    else if (strcmpi(aval, "double") == 0) g[gi].flags |= BorderFlag + 0x100;
    else if (strcmpi(aval, "thick") == 0) g[gi].flags |= BorderFlag + 0x200;
    else g[gi].flags |= BorderFlag;
    }

 if (XmlAttrib(rtf, "color", out aval)) g[gi].ParaBorderColor  = GetXmlHexColor(rtf, aval, tc.CLR_AUTO);
 if (XmlAttrib(rtf, "space", out aval)) {
    // space is given in points and is stored in twips, so 6 becomes 120.
    g[gi].BorderMargin = ToInt(aval) * 20;
    g[gi].BorderSpace[BorderIndex] = g[gi].BorderMargin;
    }

 if (XmlAttrib(rtf, "sz", out aval)) {                 // border width in 1/8 points
    // sz is given in eighths of a point and is converted to twips as sz*20/8. For example, sz=12
    // gives 30 twips, which is over 20 and so sets the thick flag.
    int width = ToInt(aval) * 20 / 8;
    if (width > 20) g[gi].flags |= 0x200;
    }

 return true;
 }


//+=========================================================================
//  Adds Xml list paragraph properties to group formatting
//+=========================================================================
internal bool AddXmlListParaPropsToGroup(tc.ClsRtf rtf, int RtfLs, int lvl) {
tc.StrRtfGroup[] g = rtf.group;
int ListOr, ListIdx;
int gi = rtf.GroupLevel;
tc.StrListLevel Level = new tc.StrListLevel().init() , pLevel;

 if (RtfLs==0) return true;   // no list set
 ListOr = RtfLsToLsOr(rtf, RtfLs);
 if (ListOr==0) return true;  // invalid list override in this textflow

 // Only override indexes 1 to TotalListOr-1 and levels 0 to 8 are used. A level the override does
 // not define is taken from the base list.
 if (ListOr>0 && ListOr<e.TotalListOr && lvl>=0 && lvl<9) {
    if (lvl < e.ListOr[ListOr].LevelCount) Level = e.ListOr[ListOr].level[lvl].Copy();
    else {     // replacement list level not found, try list level
       ListIdx = e.ListOr[ListOr].ListIdx;
       if (lvl < e.list[ListIdx].LevelCount) Level = e.list[ListIdx].level[lvl].Copy();
       }
    }
 else return true;                           // invalid combination

 // Indents and tabs from the list are applied only where the paragraph has not set them itself.
 // Explicit tabs are merged with the list's tabs instead of being replaced.
 if (False(g[gi].ParaMask&0x2000) && True(Level.ParaMask&0x2000)) {     // left indent
    g[gi].LeftIndent = Level.LeftIndent;
    g[gi].ParaMask |= 0x2000;
    }

 if (False(g[gi].ParaMask&0x80000) && True(Level.ParaMask&0x80000)) {     // first indent
    g[gi].FirstIndent = Level.FirstIndent;
    g[gi].ParaMask |= 0x80000;
    }

 if (True(Level.ParaMask&0x800) && Level.TabId>0) {                      // tabs
    int TabId = Level.TabId;
    if (g[gi].tab.count == 0) {                       // no explicit tabs, copy then
       g[gi].tab = e.TerTab[TabId].Copy();
       }
    else {
       for (int i=0; i<e.TerTab[TabId].count; i++)
          AddXmlTabStop(rtf, e.TerTab[TabId].pos[i], e.TerTab[TabId].type[i], e.TerTab[TabId].flags[i]);
       }
    }

 return true;       
 }
}
}
