/*
 * Handles several steps of reading RTF into the editor. It marks a group as a text-box shape and
 * copies that shape state into deeper nested groups. When a shape ends, it scales the shape's
 * coordinates into its shape group's placed area and writes them to a paragraph frame and its
 * picture. It also picks and opens the line that read text is inserted at, sets up and tears down
 * each group's font, color and style tables, and syncs table row and cell state. Shared state is
 * rtf.group, indexed by nesting level, plus the editor state in e. ExitRtfGroup relies on the
 * RtfGroup mark and RtfSID table that InitRtfGroup sets up, so it must come after it.
 */
namespace CalvoTia.TE {
using pDOC=TEDocument;
using pDisp=DevDisplay;
using tc=TXTextControl;
using ww=winWrap;
using Tx=TXTextControlInterDoc;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using CalvoTia;

internal partial class CRtfr : COp {

/// <summary>
/// Turns the group at InstGroup into a text-box shape and returns its shape type. It returns 0 and
/// changes nothing if gflags bit 128 is already set.
/// </summary>
internal int InsertRtfShapeTextBox(tc.ClsRtf rtf,int InstGroup){
int i;
int ShapeType=0;
  tc.StrRtfGroup[] group=rtf.group;

  if(True(group[InstGroup].gflags&128))return 0;

  // 170+32 gives 202, the same value OnShapeEnd tests to prefer rtf.TextBoxParaFID as the target
  // frame.
  group[InstGroup].shape.type=ShapeType=170+32;
  if(group[InstGroup].InTable){
     group[InstGroup].FrmFlags2|=512;
     group[InstGroup].shape.FrmFlags2|=512;
  }

  group[InstGroup].FrmFlags|=130;
  // OR-ing in the shape's own frame flags after the fixed bits keeps both sets.
  group[InstGroup].FrmFlags|=group[InstGroup].shape.FrmFlags;
  group[InstGroup].gflags |= 8388608;
  // The group names itself as HPageGroup, so the deeper levels copied below point back to this
  // group.
  group[InstGroup].HPageGroup=InstGroup;

  rtf.flags|=32768;
  rtf.flags|=64;

  // Copies the shape state to each level from InstGroup+1 up to the current GroupLevel, so groups
  // already open inside this one share the same shape settings.
  for(i=(InstGroup+1);i<=rtf.GroupLevel;++i){
     group[i].shape=group[InstGroup].shape;
     group[i].FrmFlags=group[InstGroup].FrmFlags;
     group[i].gflags=group[InstGroup].gflags;
     group[i].gflags2=group[InstGroup].gflags2;
     group[i].HPageGroup=group[InstGroup].HPageGroup;
     group[i].TextBoxMargin=group[InstGroup].TextBoxMargin;
     group[i].TextBoxTopMarg=group[InstGroup].TextBoxTopMarg;
     group[i].TextBoxBotMarg=group[InstGroup].TextBoxBotMarg;
     group[i].shape.BackColor=group[InstGroup].shape.BackColor;
     group[i].shape.FillPattern=group[InstGroup].shape.FillPattern;
     group[i].shape.FillOpacity=group[InstGroup].shape.FillOpacity;
     group[i].shape.LineOpacity=group[InstGroup].shape.LineOpacity;
     group[i].shape.AdjVal1=group[InstGroup].shape.AdjVal1;
     group[i].shape.AdjVal2=group[InstGroup].shape.AdjVal2;
  }
return ShapeType;
} //InsertRtfShapeTextBox
/// <summary>
/// Checks against a fixed list of thirteen shape type values. Any other value, including 0, gives
/// false.
/// </summary>
internal bool IsRtfTextTypeShape(tc.ClsRtf rtf,int ShapeType){

  if(ShapeType==2)return true;
  else if(ShapeType==3)return true;
  else if(ShapeType==13)return true;
  else if(ShapeType==1)return true;
  else if(ShapeType==85)return true;
  else if(ShapeType==86)return true;
  else if(ShapeType==110)return true;
  else if(ShapeType==62)return true;
  else if(ShapeType==176)return true;
  else if(ShapeType==130)return true;
  else if(ShapeType==133)return true;
  else if(ShapeType==121)return true;
  else if(ShapeType==123)return true;
  else return false;
} //IsRtfTextTypeShape

/// <summary>
/// Completes a shape's geometry. Mask bit 1 handles horizontal values, bit 2 vertical values and
/// bit 16 fill. With BeforeShapeText set, only the geometry is written.
/// </summary>
internal bool OnShapeEnd(tc.ClsRtf rtf,int InstGroup,bool BeforeShapeText){
tc.StrRtfGroup[] group=rtf.group;
int mask=group[InstGroup].shape.mask;
int pict;
int width,GrpWidth,ShpWidth,right;
int height,GrpHeight,ShpHeight,bottom;
// The picture frame is used when flags2 bit 8 is set and rtf.PictFID is positive. Otherwise the
// current RTF paragraph frame is used.
int fid=(True(rtf.flags2&8) && rtf.PictFID>0)? rtf.PictFID : e.RtfParaFID;
  if(group[InstGroup].shape.type==202 && rtf.TextBoxParaFID>0)fid=rtf.TextBoxParaFID;

  if((mask&0x0001)!=0){ //left & right
     // Worked example, taking MulDiv as a multiply followed by a divide: RelLeft 100 and RelRight
     // 600 give RelWidth 500. With GroupWidth 1000 and ShpGrp.width 2000, width = 500*2000/1000 =
     // 1000. With GroupLeft 0 and ShpGrp.left 300, x = 300 + 100*2000/1000 = 500.
     group[InstGroup].shape.RelWidth=right=group[InstGroup].shape.RelRight-group[InstGroup].shape.RelLeft;
     width=right;
     GrpWidth=group[InstGroup].ShpGrp.GroupWidth;
     ShpWidth=group[InstGroup].ShpGrp.width;
     // A zero relative width or a zero placed group width gives width 0 and skips the scaling.
     if(width==0 || ShpWidth==0)group[InstGroup].shape.width=0;
     else group[InstGroup].shape.width=MulDiv(width,ShpWidth,GrpWidth);

     group[InstGroup].shape.x=group[InstGroup].ShpGrp.left+MulDiv(group[InstGroup].shape.RelLeft-group[InstGroup].ShpGrp.GroupLeft,ShpWidth,GrpWidth);
    if(fid>0){
       pict=e.ParaFrame[fid].pict;
       e.ParaFrame[fid].x=e.ParaFrame[fid].OrgX=group[InstGroup].shape.x;
       e.ParaFrame[fid].width=group[InstGroup].shape.width;
       // GrpRelX keeps the frame's offset inside its group, so the frame can follow the group's
       // position.
       e.ParaFrame[fid].GrpRelX=e.ParaFrame[fid].x - group[InstGroup].ShpGrp.left;
       e.ParaFrame[fid].GrpWidth=group[InstGroup].ShpGrp.width;
       e.ParaFrame[fid].GroupId=group[InstGroup].ShpgrpId;            
       if(pict>0){
          // The picture fills the frame minus the margin on both sides. For example, width 1000
          // with margin 60 gives 880. The result is clamped to at least 1. SetPictSize then takes
          // the size in screen units, height first.
          e.TerFont[pict].PictWidth=e.ParaFrame[fid].width-2*e.ParaFrame[fid].margin;
          if(e.TerFont[pict].PictWidth<=0)e.TerFont[pict].PictWidth=1;
          SetPictSize(pict,TwipsToScrY(e.TerFont[pict].PictHeight),TwipsToScrX(e.TerFont[pict].PictWidth),false);
          XlateSizeForPrt(pict);
     }}
  }
  if((mask&0x0002)!=0){ // top & bottom
     // Same scaling as the horizontal case, applied to RelTop/RelBot and the group's height and
     // top.
     group[InstGroup].shape.RelHeight=bottom=group[InstGroup].shape.RelBot-group[InstGroup].shape.RelTop;
     height=bottom;
     GrpHeight=group[InstGroup].ShpGrp.GroupHeight;
     ShpHeight=group[InstGroup].ShpGrp.height;
     if(height==0 || ShpHeight==0)group[InstGroup].shape.height=0;
     else group[InstGroup].shape.height=MulDiv(height,ShpHeight,GrpHeight);

     group[InstGroup].shape.y=group[InstGroup].ShpGrp.top+MulDiv(group[InstGroup].shape.RelTop-group[InstGroup].ShpGrp.GroupTop,ShpHeight,GrpHeight);
    if(fid>0){
       pict=e.ParaFrame[fid].pict;
       // The new y is also stored as OrgY and ParaY.
       e.ParaFrame[fid].OrgY=e.ParaFrame[fid].ParaY=e.ParaFrame[fid].y=group[InstGroup].shape.y;
       e.ParaFrame[fid].height=group[InstGroup].shape.height;
       e.ParaFrame[fid].GrpRelY=e.ParaFrame[fid].y - group[InstGroup].ShpGrp.top;
       e.ParaFrame[fid].GrpHeight=group[InstGroup].ShpGrp.height;
       e.ParaFrame[fid].GroupId=group[InstGroup].ShpgrpId;            
       if(pict>0){
          e.TerFont[pict].PictHeight=e.ParaFrame[fid].height-2*e.ParaFrame[fid].margin;
          if(e.TerFont[pict].PictHeight<=0)e.TerFont[pict].PictHeight=1;
          SetPictSize(pict,TwipsToScrY(e.TerFont[pict].PictHeight),TwipsToScrX(e.TerFont[pict].PictWidth),false);
          XlateSizeForPrt(pict);
     }}
  }

  // A zero fid stops here, before ParaFrame[0] would receive shape identity and flags.
  if(BeforeShapeText || fid==0)return true;

  e.ParaFrame[fid].ShapeId=group[InstGroup].shape.ShapeId;
  // Frame flags are OR-ed in, so flags already on the frame stay set.
  e.ParaFrame[fid].flags|=group[InstGroup].shape.FrmFlags;
  e.ParaFrame[fid].flags2|=group[InstGroup].shape.FrmFlags2;
  e.ParaFrame[fid].AdjVal1=group[InstGroup].shape.AdjVal1;
  e.ParaFrame[fid].AdjVal2=group[InstGroup].shape.AdjVal2;

  // Fill pattern and background color are copied only when mask bit 16 is set.
  if((mask&16)!=0){
     e.ParaFrame[fid].FillPattern=group[InstGroup].shape.FillPattern;
     e.ParaFrame[fid].BackColor=group[InstGroup].shape.BackColor;
  }
return true;
} //OnShapeEnd

/// <summary>
/// Replaces both the shared WmImageAttr and the picture's ImageAttr with new attributes that carry
/// the same color matrix. The old ones are disposed first to release their GDI+ resources.
/// </summary>
internal bool ApplyPictureBrightnessContrast(int pict,int bright,int contrast){
float Alpha;

  if(e.WmImageAttr!=null)e.WmImageAttr.Dispose();
  e.WmImageAttr=new System.Drawing.Imaging.ImageAttributes();

  if(e.TerFont[pict].ImageAttr!=null)e.TerFont[pict].ImageAttr.Dispose();
  e.TerFont[pict].ImageAttr=new System.Drawing.Imaging.ImageAttributes();

  // A new ColorMatrix starts as identity. Setting row 4 for R, G and B adds Alpha to each channel,
  // so bright 16384 adds 0.5.
  Alpha=(float)bright/32768.0f;
  System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
  cm.Matrix40 = cm.Matrix41 = cm.Matrix42 = Alpha;
  e.WmImageAttr.SetColorMatrix(cm);
  e.TerFont[pict].ImageAttr.SetColorMatrix(cm);  
return true;
} //ApplyPictureBrightnessContrast

/// <summary>
/// Returns the line where read text goes, opened and recorded in rtf.InsLine, or -1 after an error
/// when the line limit would be exceeded.
/// </summary>
internal int GetRtfInsertionLine(tc.ClsRtf rtf){
int i,j;
int line;
tc.StrRtfGroup CurGroup=rtf.group[rtf.GroupLevel];

  if(!CheckLineLimit(e.TotalLines+1)){
      PrintError(86,e.MsgString[88]);//text limit reached
      return -1;
  }

  line=e.CurLine;
  if(True(CurGroup.flags & PAGE_HDR_FTR)){
    if(line>0){
       int prevpfmt=e.text[line-1].pfmt;
       if(False(e.PfmtId[prevpfmt].flags & PAGE_HDR_FTR) && False(e.text[line-1].flags&2048)){
         for(i=(line-1);i>=0;--i){
           if(True(e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR) || True(e.text[i].flags&2048)){
               break;
         }}
         line=i+1;
   }}}

  // Walks back over lines. It stops at the current text box's own frame lines, except on the box's
  // first line. On a line outside any cell, it stops at once, except in shape context, where it
  // stops only at a line with flags bits 1 or 2 or a frame.
  if(True(rtf.flags2 & 256)){     
    while(line>0){
      int cid=e.text[line-1].cid;
      if(rtf.InTextBox && !rtf.FirstTbLine && e.RtfParaFID>0 && e.text[line-1].fid == e.RtfParaFID){
         break;
      }
      if(cid==0){
        if(True(rtf.flags & 32768) || True(CurGroup.gflags&16384)){
           if(True(e.text[line-1].flags&3) || e.text[line-1].fid>0)break;
        }
        else break;
      }
      --line;
    } //while
  }
  else if(True(rtf.flags & 32768) || True(CurGroup.gflags&16384)){
    while(line>0){
      if(True(e.text[line-1].flags&3)|| e.text[line-1].fid>0)break;
      if(True(CurGroup.XmgFlags & 1073741824) && line-1 <= rtf.group[CurGroup.ShapeGroup].XmlShape.LastLine)break;
      --line;      
    }
  }
  else if(rtf.InsertBefCell>0){
    j=e.cell[rtf.InsertBefCell].level;
    for(i=0;i<e.TotalLines;++i)if(LevelCell(j,-e.text[i].cid)==rtf.InsertBefCell)break;
    if(i<e.TotalLines)line=i;
    e.CurLine=line;
  }
  else if(rtf.InsertAftCell>0){
    j=e.cell[rtf.InsertAftCell].level;
    for(i=0;i<e.TotalLines;++i)if(LevelCell(j,-e.text[i].cid)==rtf.InsertAftCell)break;
    if(i<e.TotalLines){
        for(;i<e.TotalLines;++i)if(LevelCell(j,-e.text[i].cid)!=rtf.InsertAftCell)break;
        if(i<e.TotalLines)line=i;
    }
    e.CurLine=line;
  }
  else if(rtf.TextBoxBefCell>0){
    for(i=0;i<line;++i)if(e.text[i].cid==rtf.TextBoxBefCell)break;
    if(i<line)line=i;
  }
  // Both cell requests are cleared, so the next call does not reuse them.
  rtf.InsertAftCell=rtf.InsertBefCell=0;

  // Opens a new line at the chosen position. In the else branch a line is appended at the end
  // instead: TotalLines 10 becomes 11 and the line is 10.
  if((e.RtfInput>=2 && e.RtfInput!=5) || line!=e.CurLine){
     MoveLineArrays(line,1,'B');
  }
  else{
     ++e.TotalLines;
     e.CurLine=line=e.TotalLines-1;
     InitLine(line);
  }

  if(e.RtfInput>=2 && !e.InUndo && !rtf.SomeTextRead && !rtf.TableTextFound && e.RtfCurCellId>0 && e.RtfCurCellId!=e.RtfInitCellId && line>0){
     int prev=line-1;
     for(;prev>0;--prev)if(e.text[prev].len>0)break;
     if(False(e.text[prev].flags & 2051)){
        MoveLineArrays(line,1,'B');
        LineAlloc(line,0,1);
        char[] text=e.text[line].txt;
        text[0]=e.ParaChar;
        ushort[] Cfmt=OpenCfmt(line);
        if(e.text[prev].len==0)Cfmt[0]=0;
        else Cfmt[0]=(ushort)GetCurCfmt(prev,e.text[prev].len-1);
        CloseCfmt(line);
        e.text[line].pfmt=e.text[prev].pfmt;
        e.text[line].cid=e.text[prev].cid;
        e.text[line].fid=e.text[prev].fid;
        e.CurLine=++line;
     }
  }

  rtf.InsLine=line;
return line;
} //GetRtfInsertionLine

/// <summary>
/// Marks the group as entered and gives it fresh 200-slot font and style-number tables. It also
/// resets every style's RTF index.
/// </summary>
internal bool InitRtfGroup(tc.ClsRtf rtf,int RtfGroup){
  tc.StrRtfGroup[] group=rtf.group;

  group[RtfGroup].RtfGroup=RtfGroup;
  // Levels above 1 inherit typeface, family and character set from the default font of the group
  // that the parent level resolves to.
  if(RtfGroup>1){
     int PrevGroup=group[RtfGroup-1].RtfGroup;
     int prev=group[PrevGroup].DefFont;
     group[RtfGroup].TypeFace=group[PrevGroup].font[prev].name;
     group[RtfGroup].FontFamily=group[PrevGroup].font[prev].family;
     group[RtfGroup].CharSet=group[PrevGroup].font[prev].CharSet;
  }

  group[RtfGroup].DefFont=0;
  tc.ResetUintFlag(ref group[RtfGroup].gflags2,2);

  group[RtfGroup].MaxRtfFonts=200;
  group[RtfGroup].font=new tc.StrRtfFont[group[RtfGroup].MaxRtfFonts];
  for(int i=0;i<group[RtfGroup].MaxRtfFonts;++i)group[RtfGroup].font[i]=new tc.StrRtfFont().init();
  // The top color group always gets a new color table. Other groups keep the inherited array
  // unless TerFlags10 bit 8 is set.
  if(RtfGroup==rtf.TopColorGroup)group[RtfGroup].color=null;
  if(group[RtfGroup].color==null || True(e.TerFlags10 & 8)){
     group[RtfGroup].color=new tc.StrRtfColor[e.MaxRtfColors];
     for(int i=0;i<e.MaxRtfColors;++i)group[RtfGroup].color[i].color=System.Drawing.Color.Black;
     group[RtfGroup].TotalRtfColors=0;

     // A new table made below the top color group is shared by reference with levels 1 to
     // RtfGroup-1.
     if(RtfGroup>rtf.TopColorGroup){
        for(int i=1;i<RtfGroup;++i){
            group[i].color=group[RtfGroup].color;
            group[i].TotalRtfColors=group[RtfGroup].TotalRtfColors;
  }}}

  group[RtfGroup].MaxRtfSID=200;
  group[RtfGroup].RtfSID=new int[group[RtfGroup].MaxRtfSID];
  // -1 marks an RTF style number with no mapped style.
  for(int i=0;i<group[RtfGroup].MaxRtfSID;++i)group[RtfGroup].RtfSID[i]= -1;

  for(int i=0;i<e.TotalSID;++i)e.StyleId[i].RtfIndex= -1;
return true;
} //InitRtfGroup

/// <summary>
/// Uses the RtfGroup mark set by InitRtfGroup. A level that does not point to itself is skipped.
/// </summary>
internal bool ExitRtfGroup(tc.ClsRtf rtf,int CurGroup){
  if(rtf.group[CurGroup].RtfGroup!=CurGroup)return true; //group already exited

  tc.StrRtfGroup[] group=rtf.group;
  // Rewrites each style's next from an RTF style number to a style id through this group's RtfSID.
  // For example, next 3 with RtfSID[3]=7 becomes 7. An out-of-range next becomes 0, and an
  // unmapped one becomes -1.
  for(int StyleNo=0;StyleNo<e.TotalSID;++StyleNo){
    if(e.StyleId[StyleNo].RtfIndex== -1)continue;
    if(e.StyleId[StyleNo].next==0)continue;
    int next=e.StyleId[StyleNo].next;
    if(next<0 || next>=group[CurGroup].MaxRtfSID)e.StyleId[StyleNo].next=0;
    else e.StyleId[StyleNo].next=group[CurGroup].RtfSID[next];
  }

  group[CurGroup].font=null;
  group[CurGroup].RtfSID=null;
  // Only levels up to TopColorGroup drop their color table, since deeper levels share one array.
  if(CurGroup<=rtf.TopColorGroup){
     group[CurGroup].color=null;
     group[CurGroup].TotalRtfColors=0;
  }
return true;
} //ExitRtfGroup

internal tc.StrRtfGroup GetRtfGroup(tc.ClsRtf rtf){
int RtfGroup;
  return GetRtfGroup(rtf,out RtfGroup);
}
/// <summary>
/// Returns the group that the current level's RtfGroup field names. This can be a lower level than
/// GroupLevel itself.
/// </summary>
internal tc.StrRtfGroup GetRtfGroup(tc.ClsRtf rtf,out int RtfGroup){
int GroupLevel=rtf.GroupLevel;
  RtfGroup=rtf.group[GroupLevel].RtfGroup;
return rtf.group[RtfGroup];
} //GetRtfGroup

/// <summary>
/// Syncs the editor's current row and cell with whether the group is in a table. It returns false
/// only when creating a cell fails.
/// </summary>
internal bool SetRtfTableInfo(ref tc.StrRtfGroup CurGroup){
tc.ClsRtf rtf=CurGroup.rtf;

  if(rtf.InXml)return true;

  if(rtf.CurTblLevel!=CurGroup.level && False(rtf.flags1&128)){
      SetRtfTblLevel(rtf,rtf.GroupLevel,CurGroup.level,rtf.CurTblLevel);
  }

  // When entering table text with no current row, restores the row, cell and last cell position
  // saved when table text was left.
  if(CurGroup.InTable && e.RtfCurRowId<=0 && rtf.OpenRowId>0){
     e.RtfCurRowId=rtf.OpenRowId;
     e.RtfCurCellId=rtf.OpenCellId;
     e.RtfLastCellX=rtf.OpenLastCellX;
  }

  int OpenRowId=0;
  // When leaving table text, saves any open row and then clears the current row and cell.
  if(!CurGroup.InTable){
     OpenRowId=e.RtfCurRowId;
     if(OpenRowId>0){
        rtf.OpenRowId=e.RtfCurRowId;
        rtf.OpenCellId=e.RtfCurCellId;
        rtf.OpenLastCellX=e.RtfLastCellX;
     }
     e.RtfCurRowId=0;
     e.RtfCurCellId=0;
     e.RtfLastCellX=0;
  }

  int c;
  if(!True(rtf.OutBuf) || rtf.OutBuf.Length<=0)c=0;
  else c=rtf.OutBuf[0];

  // A current cell with flag 8 set advances to its next cell, creating one if needed. This is
  // skipped when the pending output starts with character 18.
  if(CurGroup.InTable && e.RtfCurCellId>0 && True(e.CellAux[e.RtfCurCellId].flags&8) && c != 18) {
     if(e.cell[e.RtfCurCellId].NextCell<=0 && !CreateRtfCell(rtf,rtf.group,rtf.GroupLevel))return false;
     e.RtfCurCellId=e.cell[e.RtfCurCellId].NextCell;
  }

  // Text in a top-level table with no current cell first gets row defaults when there is no row,
  // then a new cell.
  if(rtf.CurTblLevel==1 && CurGroup.InTable && e.RtfCurCellId==0 && c != 18){
     if(e.RtfCurRowId==0)SetRtfRowDefault(rtf,rtf.group,rtf.GroupLevel);
     if(!CreateRtfCell(rtf,rtf.group,rtf.GroupLevel))return false;
  }

  if(e.RtfCurRowId>0){
     tc.ResetUintFlag(ref e.TableAux[e.RtfCurRowId].flags,0x00000004);
     e.TableAux[e.RtfCurRowId].flags|=16;
  }

  if(False(rtf.TableRead))rtf.InsertBefCell=0;
  // InsertBefCell is dropped when no table was read, or when it sits at a shallower nesting level
  // than the current cell.
  if(rtf.InsertBefCell>0 && e.RtfCurCellId>0 && e.cell[rtf.InsertBefCell].level<e.cell[e.RtfCurCellId].level)rtf.InsertBefCell=0;
return true;
} //SetRtfTableInfo

/// <summary>
/// Forwards to ReadRtfPicture2 with -1 for its four extra arguments.
/// </summary>
internal int ReadRtfPicture(tc.ClsRtf rtf,int DefWidth,int DefHeight){
return ReadRtfPicture2(rtf,DefWidth,DefHeight,-1,-1,-1,-1);
}

} //CRtfr
//------------------------------------------

} //namespace CalvoTia.TE {
