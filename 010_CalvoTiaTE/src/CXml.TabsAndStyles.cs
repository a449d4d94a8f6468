	
/*
 * Maintains the tab stop list of the current parse group and reads the stylesheet part of a Word
 * XML document. Elements arrive one call per begin or end tag, and flag bits set on the current
 * group, rtf.group[rtf.GroupLevel], send nested elements to the run, paragraph, style, table
 * style, cell or row handler. Each w:style and w:tblStylePr begin pushes a copy of the current
 * group, and its end pops it again. When w:styles closes, basedOn, next and link references that
 * were stored as style id text are resolved to style indexes, the styles are flattened, and list
 * and table style references are resolved.
 */
namespace CalvoTia.TE{
	internal partial class CXml:
		COp
	{
		/// <summary>
		/// Inserts or updates a stop in the current group's tab list, which it keeps sorted by
		/// ascending position. The scan stops at an exact position match n, and sets x to the slot
		/// after the last smaller position. Example: with stops 720, 1440 and 2880 and a TabPos of
		/// 2000, x ends as 2 and n as 3 (no match), so 2880 moves to slot 3 and 2000 goes into slot
		/// 2. Every path returns true.
		/// </summary>
		internal bool AddXmlTabStop(tc.ClsRtf rtf, int TabPos, int TabType, int flags){
			tc.StrRtfGroup[] r=	rtf.group;
			int n;
			int s=rtf.GroupLevel;
			int c=r[s].tab.count;
			int x=	0;
			for( n=0; n<c; n++ ){
				if( r[s].tab.pos[n]==TabPos )
					break;
				if( TabPos>r[s].tab.pos[n] )
					x=n+1;
			}
			// A stop already sits at this position, so only its type and flags change, unless its
			// type is 4; a type 4 entry is left as it is.
			if( n<c ){
				if( r[s].tab.type[n]==4 )
					return true;
				r[s].tab.type[n]=TabType;
				// The byte cast keeps only the low 8 bits of flags, so 0x1FF is stored as 0xFF.
				r[s].tab.flags[n]=(byte) (ushort)flags;
				return true;
			}

			// Once the list holds 19 entries, a new position is dropped without notice and the
			// method still returns true.
			if( c+1>=20 )
				return true;

			if( c>0 ){
				// The shift runs from the end down to x so that each entry is copied before its
				// slot is overwritten.
				for( n=c-1; n>=x; n-- ){
					r[s].tab.pos[n+1]=	r[s].tab.pos[n];
					r[s].tab.type[n+1]=	r[s].tab.type[n];
					r[s].tab.flags[n+1]=	r[s].tab.flags[n];
				}
			}
			r[s].tab.pos[x]=	TabPos;
			r[s].tab.type[x]=	TabType;
			r[s].tab.flags[x]=	(byte) (ushort)flags;
			c++;
			r[s].tab.count=c;
			return true;
		}
		
		/// <summary>
		/// Removes every type 4 entry from the current group's tab list and closes the gap, so the
		/// other stops keep their order.
		/// </summary>
		internal bool ClearXmlGroupTabStops( tc.ClsRtf rtf){
			tc.StrRtfGroup[] r=	rtf.group;
			int n, i;
			int s=rtf.GroupLevel;
			for( n=0; n<r[s].tab.count; n++ ){
				if( r[s].tab.type[n]==4 ){
					for( i=n+1; i<r[s].tab.count; i++ ){
						r[s].tab.pos[i-1]=	r[s].tab.pos[i];
						r[s].tab.type[i-1]=	r[s].tab.type[i];
						r[s].tab.flags[i-1]=	r[s].tab.flags[i];
					}
					r[s].tab.count--;
					// Stepping n back rechecks the slot that just took the next entry, so two type
					// 4 entries side by side are both removed.
					n--;
				}
			}
			return true;
		}

		internal bool DoXmlStyleSheet(tc.ClsRtf rtf, bool begin, string ele, int EleLen){
			string caption="", id="";
			tc.StrRtfGroup[] r=	rtf.group;
			int s=rtf.GroupLevel;
			int i, j, n, lsid;
			// pg.RtfSID[i] gives the e.StyleId index of the XML style at position i in rtf.style.
			tc.StrRtfGroup pg=	GetRtfGroup( rtf );

			// References are resolved only at the end of w:styles, because a style may name a
			// style that is defined after it. Each lookup is a case-insensitive linear search of
			// the ids. If no id matches, the target keeps its current value.
			if( !begin && XmlCmp( ele, EleLen, "w:styles") ){
				for( i=0; i<rtf.TotalXmlStyles; i++ ){
					// An empty next sets the target's next to -1.
					if( rtf.style[i].next==null || rtf.style[i].next.Length==0 ){
						n=	pg.RtfSID[i];
						e.StyleId[n].next=	-1;
						continue;
					}
					for( j=0; j<rtf.TotalXmlStyles; j++ ){
						if( strcmpi( rtf.style[i].next, rtf.style[j].id )==0 )
							break;
					}
					if( j<rtf.TotalXmlStyles ){
						n=	pg.RtfSID[i];
						lsid=	pg.RtfSID[j];
						// The new value is written only when both mapped indexes fall within
						// e.TotalSID.
						if( n>=0 && n<e.TotalSID && lsid>=0 && lsid<e.TotalSID )
							e.StyleId[n].next=	lsid;
					}
				}

				for( i=0; i<rtf.TotalXmlStyles; i++ ){
					// The link references go through the same search, with -1 set for an empty
					// link.
					if( rtf.style[i].link==null || rtf.style[i].link.Length==0 ){
						n=	pg.RtfSID[i];
						e.StyleId[n].link=	-1;
						continue;
					}
					for( j=0; j<rtf.TotalXmlStyles; j++ ){
						if( strcmpi( rtf.style[i].link, rtf.style[j].id )==0 )
							break;
					}
					if( j<rtf.TotalXmlStyles ){
						n=	pg.RtfSID[i];
						lsid=	pg.RtfSID[j];
						if( n>=0 && n<e.TotalSID && lsid>=0 && lsid<e.TotalSID )
							e.StyleId[n].link=	lsid;
					}
				}
				// BasedOn is reset to -1 for every editor style first. It is then set only where a
				// non-empty based text matches an id, and bit 4 of flags marks each style that has
				// a parent.
				for( i=0; i<e.TotalSID; i++ )
					e.StyleId[i].BasedOn=	-1;
				for( i=0; i<rtf.TotalXmlStyles; i++ ){
					for( j=0; j<rtf.TotalXmlStyles; j++ )
						if( rtf.style[i].based.Length>0 && strcmpi( rtf.style[i].based, rtf.style[j].id )==0 )
							break;
					if( j<rtf.TotalXmlStyles ){
						n=pg.RtfSID[i];
						lsid=	pg.RtfSID[j];
						if( n>=0 && n<e.TotalSID && lsid>=0 && lsid<e.TotalSID ){
							e.StyleId[n].BasedOn=	lsid;
							e.StyleId[n].flags|=	4;
						}
					}
				}

				// Runs after all BasedOn values above are set.
				FlattenXmlStyles(rtf);
				
				// List and list style names were read as style ids; they are replaced by the
				// matching style's display name, and a name with no match stays unchanged.
				for( i=0; i<e.TotalLists; i++ ){
					if( e.list[i].ListStyleName!=null && e.list[i].ListStyleName.Length>0 ){
						for( j=0; j<rtf.TotalXmlStyles; j++ ){
							if( strcmpi( rtf.style[j].id, e.list[i].ListStyleName )==0 ){
								e.list[i].ListStyleName=	rtf.style[j].name;
								break;
							}
						}
					}	
				}
				for( i=0; i<e.TotalLists; i++ ){
					if( e.list[i].StyleName!=null && e.list[i].StyleName.Length>0 ){
						for( j=0; j<rtf.TotalXmlStyles; j++ ){
							if( strcmpi( rtf.style[j].id, e.list[i].StyleName )==0 ){
								e.list[i].StyleName=	rtf.style[j].name;
								break;
							}
						}
					}	
				}
				// The BasedOn of a table style is an index into e.TblStyle itself and does not
				// pass through RtfSID.
				for( i=0; i<e.TotalTblStyles; i++ ){
					e.TblStyle[i].BasedOn=	-1;
					for( j=0; j<e.TotalTblStyles; j++ )
						if( e.TblStyle[i].based.Length>0 && strcmpi( e.TblStyle[i].based, e.TblStyle[j].id )==0 )
							break;
					if( j<e.TotalTblStyles )
						e.TblStyle[i].BasedOn=	j;
				}

				tc.ResetUintFlag( ref r[s].XmgFlags, 512 );
				tc.ResetUintFlag( ref r[s].gflags, 16 );
				return true;
			}

			// While an rPr, pPr, style or table style element is open, its flag on the current
			// group sends every element to its handler. The flags are tested in this order and
			// before any element name test.
			if( True( r[s].XmgFlags&4 ) )	return DoXmlCharFmt( rtf, begin, ele, EleLen );
			if( True( r[s].XmgFlags&8 ) )	return DoXmlParaFmt( rtf, begin, ele, EleLen);
			if( True( r[s].XmgFlags&1024 ) )	return DoXmlStyleItem( rtf, begin, ele, EleLen);
			if( True( r[s].XmgFlags2&32768 ) )	return DoXmlTableStyleItem( rtf, begin, ele, EleLen);

			// Run properties are set up before the flag is raised, so the child elements that
			// DoXmlCharFmt receives start from that state.
			if( XmlCmp( ele, EleLen, "w:rPr") ){
				if( begin ){
					InitXmlRunProps( rtf);
					r[s].XmgFlags|=		4;
				}
			}else if( XmlCmp( ele, EleLen, "w:pPr") ){
				if( begin ){
					r[s].XmgFlags|=		8;
				}
			}else if( XmlCmp( ele, EleLen, "w:docDefaults") ){
				if( begin ){
					rtf.DocDefaultGroup=	s;
					r[s].XmgFlags3|=	8192;
				}else{
					// PointSize2 is in half points. For 11 pt, TwipsSize is 220, and 220/10 = 22
					// matches PointSize2; the new default is then set with 22/2 = 11.
					if( r[rtf.GroupLevel].TypeFace!=e.TerFont[0].TypeFace || r[rtf.GroupLevel].PointSize2 != e.TerFont[0].TwipsSize/10 || r[rtf.GroupLevel].style!=e.TerFont[0].style )
						e.SetTerDefaultFont( r[rtf.GroupLevel].TypeFace, r[rtf.GroupLevel].PointSize2/2, r[rtf.GroupLevel].style , e.TerFont[0].TextColor, false );
					// The masks move into the rtf defaults and are then zeroed on the group, so
					// later readers of this group do not take them as its own settings.
					rtf.DefaultStyleMask=	r[s].StyleMask;
					rtf.DefaultCharMask=	r[s].CharMask;
					rtf.DefaultParaMask=	r[s].ParaMask;
					rtf.DefaultParaMask2=	r[s].ParaMask2;
					r[s].StyleMask=	0;
					r[s].CharMask=	0;
					r[s].ParaMask=	0;
					r[s].ParaMask2=	0;
					tc.ResetUintFlag( ref r[s].XmgFlags3, 8192 );
				}
			}else if( XmlCmp( ele, EleLen, "w:style") ){
				if( begin ){
					// A copy of the current group is pushed when the stack has room; when the
					// stack is full, the style is read into the current group.
					if( rtf.GroupLevel+1<MAX_RTF_GROUPS ){
						rtf.GroupLevel++;
						r[rtf.GroupLevel]=	rtf.group[rtf.GroupLevel-1].Copy();
						s=	rtf.GroupLevel;
					}
			
					SetRtfParaDefault( rtf, rtf.group );
					// The masks start at zero so that they record only what this style states,
					// before the document defaults are applied.
					r[s].StyleMask=		0;
					r[s].CharMask=		0;
					r[s].ParaMask=		0;
					r[s].CellMask=	0;
					r[s].RowMask=	0;
					r[s].ParaMask2=	0;

					InitGroupFromDocDefault( rtf );
					// A style with no type attribute is handled as a paragraph style.
					if( !XmlAttrib( rtf, "type", out caption ) )
						caption="paragraph";
					// Any type other than these four gets bits 2048 and 1024, so DoXmlStyleItem
					// skips all of its content until the w:style end.
					if( strcmpi( caption, "paragraph")==0 || strcmpi( caption, "character")==0 || strcmpi( caption, "numbering")==0 || strcmpi( caption, "table")==0 ){
						if( strcmpi( caption, "paragraph")==0 || strcmpi( caption, "numbering")==0 || strcmpi( caption, "character")==0 ){
							r[s].XmgFlags|=		1024;
							r[s].gflags|=		32;
							// The array grows in steps of 20 with one spare slot: 20 styles with a
							// maximum of 20 give a new maximum of 40 and an array of 41.
							if( rtf.TotalXmlStyles>=rtf.MaxXmlStyles ){
								rtf.MaxXmlStyles=rtf.TotalXmlStyles+20;
								if( rtf.style==null )
									rtf.style=new tc.StrXmlStyle[rtf.MaxXmlStyles+1];
								else
									rtf.style=	ReAlloc( rtf.style, rtf.MaxXmlStyles+1 );
								
							}
							rtf.style[rtf.TotalXmlStyles]=new tc.StrXmlStyle();
							rtf.style[rtf.TotalXmlStyles].id=	"";
							rtf.style[rtf.TotalXmlStyles].based=	"";
							rtf.style[rtf.TotalXmlStyles].name=	"";
							rtf.style[rtf.TotalXmlStyles].next=	"";
							SetRtfParaDefault( rtf, rtf.group );
						}else{
							r[s].XmgFlags2|=		32768;
							if( e.TotalTblStyles>=e.MaxTblStyles ){
								e.MaxTblStyles=e.TotalTblStyles+20;
								if( e.TblStyle==null )
									e.TblStyle=new tc.StrTableStyle[e.MaxTblStyles+1];
								else
									e.TblStyle=ReAlloc( e.TblStyle, e.MaxTblStyles+1 );
							}
							e.TblStyle[e.TotalTblStyles]=	new tc.StrTableStyle().init();
						}

						if( XmlAttrib( rtf, "styleId", out id ) ){
							// Ids of 63 characters or more are cut to 62.
							if( id.Length>=63 ){
								id=id.Substring( 0, 62);
							}
						}
						// When the first style read is not Normal, slot 0 is reserved as Normal,
						// and the editor's style 0 gets Times New Roman at 200 twips (10 pt).
						if( rtf.TotalXmlStyles==0 && strcmpi( id, "Normal")!=0 ){

						// -------------------------------------------------------------
						// must be the first style, sname=normal and sid must be 0
						// --------------------------------------------------------------
							r[s].RtfSID[0]=		0;
							rtf.TotalXmlStyles=	1;
							if( rtf.style==null ){
								rtf.MaxXmlStyles=	rtf.TotalXmlStyles+20;
								rtf.style=new tc.StrXmlStyle[rtf.MaxXmlStyles+1];
								rtf.style[0]=new tc.StrXmlStyle();
							}
							e.StyleId[0].TypeFace="Times New Roman";
							e.StyleId[0].TwipsSize=200;
							if( rtf.style[0].based==null )
								rtf.style[0].based="";
						}
							
						// Slot 1 is reserved the same way unless this style is
						// DefaultParagraphFont. A document whose first style is Heading1 therefore
						// puts it at index 2.
						if( rtf.TotalXmlStyles==1 && strcmpi( id, "DefaultParagraphFont" )!=0 ){
							r[s].RtfSID[1]=		1;
							rtf.TotalXmlStyles=	2;
							if( rtf.style[1].based==null )
								rtf.style[1].based="";
						}
						if( strcmpi( caption, "paragraph")==0 || strcmpi( caption, "numbering")==0 ){
							// The style's own index becomes the group's paragraph style; a
							// numbering style also sets bit 131072 of gflags2.
							r[s].ParaStyId=		rtf.TotalXmlStyles;
							r[s].pflags|=		32;
							r[s].ParaMask|=		64;
							if( strcmpi( caption, "numbering")==0 ){
								r[s].gflags2|=	131072;
							}
							rtf.style[rtf.TotalXmlStyles].id=	id;
							rtf.style[rtf.TotalXmlStyles].based=	"";
							rtf.TotalXmlStyles++;
						}else if( strcmpi( caption, "character")==0 ){
							r[s].CharStyId=		rtf.TotalXmlStyles;
							r[s].gflags|=		8;
							rtf.style[rtf.TotalXmlStyles].id=	id;
							rtf.style[rtf.TotalXmlStyles].based=	"";
							rtf.TotalXmlStyles++;
						}else{
							// Item 0 of CurTblStyleItem stands for the whole-table part, and later
							// name, basedOn and property elements write to this entry.
							rtf.CurTblStyle=	e.TotalTblStyles;
							rtf.CurTblStyleItem=	0;
							e.TblStyle[e.TotalTblStyles].id=	id;
							e.TblStyle[e.TotalTblStyles].based=	"";
							rtf.style[rtf.TotalXmlStyles].based=	"";
							e.TotalTblStyles++;
						}
					}else{
						r[s].XmgFlags|=		2048;
						r[s].XmgFlags|=		1024;
					}
				}else{
					if( True( r[s].XmgFlags2&32768 ) )
						DoXmlTableStyleItem( rtf, begin, ele, EleLen);
					else
						DoXmlStyleItem( rtf, begin, ele, EleLen);
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the children of a paragraph, character or numbering style into the last rtf.style
		/// entry and the pushed group.
		/// </summary>
		internal bool DoXmlStyleItem(tc.ClsRtf rtf, bool begin, string ele, int EleLen){
			string val;
			tc.StrRtfGroup[] r=	rtf.group;
			int i, s=rtf.GroupLevel;

			if( !begin && XmlCmp( ele, EleLen, "w:style") ){
				// A style of unknown type (bit 2048) is not added. Otherwise the name is passed
				// through OutBuf and the style is registered by UpdateRtfStylesheet. If Normal has
				// no font of its own, it takes the font of the docDefaults group when that group
				// set one, or Calibri if not.
				if( False( r[s].XmgFlags&2048 ) ){
					r[s].NextStyId=		0;
					rtf.OutBuf=rtf.style[rtf.TotalXmlStyles-1].name;
					rtf.OutBufLen=rtf.OutBuf.Length;
					if( strcmpi( rtf.style[rtf.TotalXmlStyles-1].name, "Normal" )==0 ){
						if( False( r[s].CharMask&CMASK_FONT ) ){
							if( rtf.DocDefaultGroup>=0 && True( rtf.DefaultCharMask&CMASK_FONT ) )
								r[s].TypeFace=	r[rtf.DocDefaultGroup].TypeFace;
							else
								r[s].TypeFace="Calibri";
							r[s].CharMask|=	CMASK_FONT;
						}
					}
					UpdateRtfStylesheet( rtf );
				}

				// Pops the group that the w:style begin pushed.
				if( rtf.GroupLevel>0 )
					rtf.GroupLevel--;
				CheckXmlGroupEnd( rtf, 1024, 0, "StyleItem" );
				return true;
			}
			if( True( r[s].XmgFlags&2048 ) )
				return true;
			if( True( r[s].XmgFlags&4 ) )	return DoXmlCharFmt( rtf, begin, ele, EleLen );
			if( True( r[s].XmgFlags&8 ) )	return DoXmlParaFmt( rtf, begin, ele, EleLen);

			if( XmlCmp( ele, EleLen, "w:rPr") ){
				if( begin ){
					InitXmlRunProps( rtf);
					r[s].XmgFlags|=		4;
				}
			}else if( XmlCmp( ele, EleLen, "w:pPr") ){
				if( begin ){
					r[s].XmgFlags|=		8;
				}
			}else if( XmlCmp( ele, EleLen, "w:name" ) ){
				if( begin && XmlAttrib( rtf, "val", out val) ){
					if( val.Length>63 )
						val=val.Substring( 0, 63);
					// If an earlier XML style has the same name, ignoring case, that style gets
					// "~" appended. An editor style of the same name and type (1 for a character
					// style, 2 for others) is renamed as well. The loop repeats until no earlier
					// style holds the name.
					while( true ){
						int j, type=2;
						for( i=0; i<rtf.TotalXmlStyles-1; i++ )
							if( strcmpi( val, rtf.style[i].name )==0 )
								break;
						if( i==rtf.TotalXmlStyles-1 )
							break;
						rtf.style[i].name+="~";
						if( True( r[s].gflags&8 ) )
							type=1;
						for( j=0; j<e.TotalSID; j++ )
							if( e.StyleId[j].InUse && e.StyleId[j].type==type && strcmpi( val, e.StyleId[j].name)==0 )
								break;
						if( j<e.TotalSID )
							e.StyleId[j].name+="~";
					}

					rtf.style[rtf.TotalXmlStyles-1].name=		val;
					// A style without a styleId uses its name as its id, so references to it can
					// still be resolved.
					if( rtf.style[rtf.TotalXmlStyles-1].id==null || rtf.style[rtf.TotalXmlStyles-1].id=="" )
						rtf.style[rtf.TotalXmlStyles-1].id=	val;
				}
			}else if( XmlCmp( ele, EleLen, "w:basedOn" ) ){
				if( begin && XmlAttrib( rtf, "val", out val) ){
					if( val.Length>63 )
						val=val.Substring( 0, 63);
					// basedOn, link and next are kept as text until w:styles ends, where
					// DoXmlStyleSheet resolves them.
					rtf.style[rtf.TotalXmlStyles-1].based=		val;
				}
			}else if( XmlCmp( ele, EleLen, "w:link" ) ){
				if( begin && XmlAttrib( rtf, "val", out val) ){
					if( val.Length>63 )
						val=val.Substring( 0, 63);
					rtf.style[rtf.TotalXmlStyles-1].link=		val;
				}
			}else if( XmlCmp( ele, EleLen, "w:next" ) ){
				if( begin && XmlAttrib( rtf, "val", out val) ){
					if( val.Length>63 )
						val=val.Substring( 0, 63);
					rtf.style[rtf.TotalXmlStyles-1].next=		val;
				}
			}
			return true;
		}
		/// <summary>
		/// Reads the children of a table style into e.TblStyle[rtf.CurTblStyle]. Cell and row
		/// property blocks are sent on to their handlers.
		/// </summary>
		internal bool DoXmlTableStyleItem(tc.ClsRtf rtf, bool begin, string ele, int EleLen){
			string val, type;
			tc.StrRtfGroup[] r=	rtf.group;
			int s=rtf.GroupLevel;

			// Pops the group pushed for the style.
			if( !begin && XmlCmp( ele, EleLen, "w:style") ){
				if( rtf.GroupLevel>0 )
					rtf.GroupLevel--;
				CheckXmlGroupEnd( rtf, 1024, 0, "StyleItem" );
				return true;
			}
			if( True( r[s].XmgFlags&2048 ) )
				return true;
			if( True( r[s].XmgFlags&4 ) )	return DoXmlCharFmt( rtf, begin, ele, EleLen );
			if( True( r[s].XmgFlags&8 ) )	return DoXmlParaFmt( rtf, begin, ele, EleLen);
			if( True( r[s].XmgFlags2&8192 ) )	return DoXmlCellProp( rtf, begin, ele, EleLen);
			if( True( r[s].XmgFlags2&1024 ) )	return DoXmlRowProp( rtf, begin, ele, EleLen);

			if( XmlCmp( ele, EleLen, "w:rPr") ){
				if( begin ){
					InitXmlRunProps( rtf);
					r[s].XmgFlags|=		4;
				}
			}else if( XmlCmp( ele, EleLen, "w:pPr") ){
				if( begin ){
					r[s].XmgFlags|=		8;
				}
			}else if( XmlCmp( ele, EleLen, "w:tcPr") ){
				if( begin ){
					r[s].XmgFlags2|=	8192;
				}
			}else if( XmlCmp( ele, EleLen, "w:tblPr") ){
				if( begin ){
					r[s].XmgFlags2|=	1024;
				}
			}else if( XmlCmp( ele, EleLen, "w:name" ) ){
				if( begin && XmlAttrib( rtf, "val", out val) ){
					if( val.Length>63 )
						val=val.Substring( 0, 63);
					e.TblStyle[rtf.CurTblStyle].name=		val;
				}
			}else if( XmlCmp( ele, EleLen, "w:basedOn" ) ){
				if( begin && XmlAttrib( rtf, "val", out val) ){
					if( val.Length>63 )
						val=val.Substring( 0, 63);
					e.TblStyle[rtf.CurTblStyle].based=		val;
				}

			}else if( XmlCmp( ele, EleLen, "w:tblStylePr" ) ){
				// Each conditional block pushes its own group and maps its type to an item number,
				// with 0 for any unknown type. Its masks are cleared so that only the properties
				// stated inside the block are recorded. Its end pops the group.
				if( begin ){
					if( rtf.GroupLevel+1<MAX_RTF_GROUPS ){
						rtf.GroupLevel++;
						r[rtf.GroupLevel]=	rtf.group[rtf.GroupLevel-1].Copy();
						s=	rtf.GroupLevel;
					}
			

					XmlAttrib( rtf, "type", out type );
					if( strcmpi( type, "firstRow" )==0 )
						rtf.CurTblStyleItem=	1;
					else if( strcmpi( type, "lastRow" )==0 )
						rtf.CurTblStyleItem=	2;
					else if( strcmpi( type, "firstCol" )==0 )
						rtf.CurTblStyleItem=	3;
					else if( strcmpi( type, "lastCol" )==0 )
						rtf.CurTblStyleItem=	4;
					else if( strcmpi( type, "band1Horz" )==0 )
						rtf.CurTblStyleItem=	7;
					else if( strcmpi( type, "band2Horz" )==0 )
						rtf.CurTblStyleItem=	8;
					else if( strcmpi( type, "band1Vert" )==0 )
						rtf.CurTblStyleItem=	5;
					else if( strcmpi( type, "band2Vert" )==0 )
						rtf.CurTblStyleItem=	6;
					else if( strcmpi( type, "neCell" )==0 )
						rtf.CurTblStyleItem=	9;
					else if( strcmpi( type, "nwCell" )==0 )
						rtf.CurTblStyleItem=	10;
					else if( strcmpi( type, "seCell" )==0 )
						rtf.CurTblStyleItem=	11;
					else if( strcmpi( type, "swCell" )==0 )
						rtf.CurTblStyleItem=	12;
					else
						rtf.CurTblStyleItem=	0;

					r[s].CharMask=		0;
					r[s].ParaMask=		0;
					r[s].CellMask=		0;
					r[s].RowMask=		0;
					r[s].ParaMask2=		0;
				}else{
					if( rtf.GroupLevel>0 )
						rtf.GroupLevel--;
				}
			}
			return true;
		}
	}
}
