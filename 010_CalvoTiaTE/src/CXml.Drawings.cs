/*
 * Turns the DrawingML elements of a Word XML drawing into picture and frame settings while the
 * reader walks the XML. DoXmlDrawing is called for each begin and end tag. It collects size, crop,
 * anchor position, alignment, wrapping, picture source, border and transparency into the XmlShape
 * of the current group g[rtf.GroupLevel]. Several begin tags only set an XmgFlags bit that tags
 * nested inside them test, and the matching end tag clears that bit. When the drawing element
 * ends, the collected picture is sent, CreateXmlShape turns a non-inline shape into a ParaFrame,
 * and the group level is popped. Rotation, border and transparency are written straight into
 * e.TerFont at the picture's slot, so they only take effect once a picture id exists.
 */
using System;
using System.Drawing;
using System.IO;

namespace CalvoTia.TE {
internal partial class CXml : COp {

/// <summary>
/// Handles one tag, where begin is true for an opening tag and false for its end. Every path
/// returns true, so the caller treats each tag seen here as consumed.
/// </summary>
internal bool DoXmlDrawing(ClsRtf rtf, bool begin, string ele, int EleLen )
{
	string s;
	StrRtfGroup[] g = rtf.group;
	int n = rtf.GroupLevel;
	int i, j, k;
	byte[] b;
	Image img;
	MemoryStream ms;

	// The end of the drawing finishes the shape. A picture found in it is sent first, then an
	// anchored (not inline) shape gets its frame. The group level is dropped only after both,
	// because both read the group at the current level.
	if(!begin && ( XmlCmp(ele, EleLen, "w:drawing" ) || XmlCmp(ele, EleLen, "drawing") ) )
	{
		if(g[n].XmlShape.pic.PictId > 0) SendXmlPicture(rtf, ref g[n].XmlShape.pic);
		if(!g[n].XmlShape.IsInline) CreateXmlShape(rtf);
		if(rtf.GroupLevel > 0) rtf.GroupLevel--;
		CheckXmlGroupEnd(rtf, 33554432, 0, "drawing");
		return true;
	}

	// While this group bit is set, every later element of the drawing is skipped. The drawing's
	// own end tag is handled above, so it still closes the group.
	if(True(g[n].XmgFlags & 2048)) return true;

	// Inline is set on both the begin and the end of wp:inline. The begin of wp:anchor sets it
	// back to false.
	if( XmlCmp(ele, EleLen, "wp:inline") ) g[n].XmlShape.IsInline = true;
	else
	if( XmlCmp(ele, EleLen, "wp:extent") )
	{
		if(begin)
		{
			// Sizes arrive in the cx and cy attributes and are stored after EmuToTwips. A later
			// a:ext overwrites the same width and height.
			if(XmlAttribQ(rtf, "cx", out s)) { j = ToInt(s); g[n].XmlShape.width = EmuToTwips(j); }
			if(XmlAttribQ(rtf, "cy", out s)) { j = ToInt(s); g[n].XmlShape.height = EmuToTwips(j); }
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:ext") )
	{
		if(begin)
		{
			if(XmlAttribQ(rtf, "cx", out s)) { j = ToInt(s); g[n].XmlShape.width = EmuToTwips(j); }
			if(XmlAttribQ(rtf, "cy", out s)) { j = ToInt(s); g[n].XmlShape.height = EmuToTwips(j); }
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:srcRect") )
	{
		if(begin)
		{
			// Crop values are stored as read, with no unit conversion, unlike the size and
			// distance attributes.
			if(XmlAttribQ(rtf, "l", out s)) { j = ToInt(s); g[n].XmlShape.pic.CropLeft = j; }
			if(XmlAttribQ(rtf, "r", out s)) { j = ToInt(s); g[n].XmlShape.pic.CropRight = j; }
			if(XmlAttribQ(rtf, "t", out s)) { j = ToInt(s); g[n].XmlShape.pic.CropTop = j; }
			if(XmlAttribQ(rtf, "b", out s)) { j = ToInt(s); g[n].XmlShape.pic.CropBot = j; }
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:anchor") )
	{
		if(begin)
		{
			g[n].XmlShape.IsInline = false;
			// simplePos is honoured only when it parses to non-zero. Then wp:simplePos supplies x
			// and y, and wp:positionH and wp:positionV are skipped. A zero or missing value leaves
			// SimplePos false.
			if(XmlAttribQ(rtf, "simplePos", out s)) { j = ToInt(s); if(True(j)) { g[n].XmlShape.SimplePos = ToInt(s) == 0 ? false : true; g[n].XmlShape.flags |= 33; } }
			// A non-zero behindDoc sets the behind-text bit, which CreateXmlShape turns into
			// ZOrder -1. Zero gives ZOrder 1 instead.
			if(XmlAttribQ(rtf, "behindDoc", out s)) { j = ToInt(s); if(True(j)) g[n].XmlShape.flags |= 134217728; else g[n].XmlShape.ZOrder = 1; }
			if(XmlAttribQ(rtf, "layoutInCell", out s)) { j = ToInt(s); if(True(j)) g[n].XmlShape.flags |= 16777216; }
			// The flags2 bit is set only when allowOverlap is explicitly zero.
			if(XmlAttribQ(rtf, "allowOverlap", out s)) { j = ToInt(s); if(False(j)) g[n].XmlShape.flags2 |= 524288; }
			if(XmlAttribQ(rtf, "distL", out s)) { j = ToInt(s); g[n].XmlShape.DistFromTextLeft = EmuToTwips(j); }
			if(XmlAttribQ(rtf, "distR", out s)) { j = ToInt(s); g[n].XmlShape.DistFromTextRight = EmuToTwips(j); }
			if(XmlAttribQ(rtf, "distT", out s)) { j = ToInt(s); g[n].XmlShape.DistFromTextTop = EmuToTwips(j); }
			if(XmlAttribQ(rtf, "distB", out s)) { j = ToInt(s); g[n].XmlShape.DistFromTextBot = EmuToTwips(j); }
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:simplePos") )
	{
		if(begin && g[n].XmlShape.SimplePos)
		{
			if(XmlAttribQ(rtf, "x", out s)) { j = ToInt(s); g[n].XmlShape.x = EmuToTwips(j); }
			if(XmlAttribQ(rtf, "y", out s)) { j = ToInt(s); g[n].XmlShape.y = EmuToTwips(j); }
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:positionH") )
	{
		if(begin && !g[n].XmlShape.SimplePos)
		{
			if(XmlAttribQ(rtf, "relativeFrom", out s))
			{
				// The mask clears any earlier horizontal reference bits before one is set, so
				// references from repeated tags do not combine. page and leftMargin set the same
				// bit, and any other value leaves none set.
				ResetUintFlag(ref g[n].XmlShape.flags, 1610612737);
				if(strcmpi(s, "column") == 0) g[n].XmlShape.flags |= 1073741824;
				else
				if(strcmpi(s, "character") == 0) g[n].XmlShape.flags |= 536870912;
				else
				if(strcmpi(s, "page") == 0) g[n].XmlShape.flags |= 1;
				else
				if(strcmpi(s, "leftMargin") == 0) g[n].XmlShape.flags |= 1;
				// This group bit tells wp:align that it sits inside positionH. It is cleared at
				// the end tag, and also on a begin tag when SimplePos is in force.
				g[n].XmgFlags |= 134217728;
			}
		}
		else ResetUintFlag(ref g[n].XmgFlags, 134217728);
	}
	else
	if( XmlCmp(ele, EleLen, "wp:positionV") )
	{
		if(begin && !g[n].XmlShape.SimplePos)
		{
			if(XmlAttribQ(rtf, "relativeFrom", out s))
			{
				// Same pattern for the vertical reference. margin, insideMargin and outsideMargin
				// share one bit, topMargin and page share another, and line has a third.
				ResetUintFlag(ref g[n].XmlShape.flags, 268435552);
				if(strcmpi(s, "margin") == 0) g[n].XmlShape.flags |= 64;
				else
				if(strcmpi(s, "topMargin") == 0) g[n].XmlShape.flags |= 32;
				else
				if(strcmpi(s, "insideMargin") == 0) g[n].XmlShape.flags |= 64;
				else
				if(strcmpi(s, "outsideMargin") == 0) g[n].XmlShape.flags |= 64;
				else
				if(strcmpi(s, "page") == 0) g[n].XmlShape.flags |= 32;
				else
				if(strcmpi(s, "line") == 0) g[n].XmlShape.flags |= 268435456;
				g[n].XmgFlags |= 268435456;
			}
		}
		else ResetUintFlag(ref g[n].XmgFlags, 268435456);
	}
	else
	if( XmlCmp(ele, EleLen, "wp:align") )
	{
		if(begin)
		{
			if(XmlAttrib(rtf, "val", out s))
			{
				// Inside positionH, center and right set bits 8 and 4, which CreateXmlShape uses
				// to place the shape against the text width. Elsewhere the value is read as
				// vertical, and only center and bottom are recorded.
				if(True(g[n].XmgFlags & 134217728))
				{
					if(strcmpi(s, "center") == 0) g[n].XmlShape.flags |= 8;
					else
					if(strcmpi(s, "right") == 0) g[n].XmlShape.flags |= 4;
				}
				else
				{
					if(strcmpi(s, "center") == 0) g[n].XmlShape.flags |= 33554432;
					else
					if(strcmpi(s, "bottom") == 0) g[n].XmlShape.flags2 |= 16;
				}
			}
			g[n].XmgFlags3 |= 16384;
		}
		else ResetUintFlag(ref g[n].XmgFlags3, 16384);
	}
	else
	if( XmlCmp(ele, EleLen, "wp:posOffset") )
	{
		// Only marks that a posOffset element is open; the end tag clears the mark.
		if(begin) g[n].XmgFlags |= 536870912;
		else ResetUintFlag(ref g[n].XmgFlags, 536870912);
	}
	else
	if( XmlCmp(ele, EleLen, "wp:wrapSquare") )
	{
		if(begin)
		{
			// Both the prefixed and the plain wrapText names are tried. An unrecognised value
			// leaves WrapSide unchanged but still clears the tight and none bits.
			if(XmlAttribQ(rtf, "r:wrapText", out s) || XmlAttribQ(rtf, "wrapText", out s))
			{
				if(strcmpi(s, "bothSides") == 0) g[n].XmlShape.WrapSide = 0;
				else if(strcmpi(s, "left" ) == 0) g[n].XmlShape.WrapSide = 1;
				else if(strcmpi(s, "right") == 0) g[n].XmlShape.WrapSide = 2;
				else if(strcmpi(s, "largest") == 0) g[n].XmlShape.WrapSide = 3;
				if(True(g[n].XmlShape.flags2 & 16777216)) ResetUintFlag(ref g[n].XmlShape.flags2, 16777216); // not tight
				if(True(g[n].XmlShape.flags & 16384)) ResetUintFlag(ref g[n].XmlShape.flags, 16384); // not none
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:wrapTight") )
	{
		if(begin)
		{
			if(XmlAttribQ(rtf, "r:wrapText", out s) || XmlAttribQ(rtf, "wrapText", out s))
			{
				if(strcmpi(s, "bothSides") == 0) g[n].XmlShape.WrapSide = 0;
				else if(strcmpi(s, "left" ) == 0) g[n].XmlShape.WrapSide = 1;
				else if(strcmpi(s, "right") == 0) g[n].XmlShape.WrapSide = 2;
				else if(strcmpi(s, "largest") == 0) g[n].XmlShape.WrapSide = 3;
				g[n].XmlShape.flags2 |= 16777216; // tight
				if(True(g[n].XmlShape.flags & 16384)) ResetUintFlag(ref g[n].XmlShape.flags, 16384); // not none
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:wrapThrough") )
	{
		if(begin)
		{
			if(XmlAttribQ(rtf, "r:wrapText", out s) || XmlAttribQ(rtf, "wrapText", out s))
			{
				if(strcmpi(s, "bothSides") == 0) g[n].XmlShape.WrapSide = 0;
				else if(strcmpi(s, "left" ) == 0) g[n].XmlShape.WrapSide = 1;
				else if(strcmpi(s, "right") == 0) g[n].XmlShape.WrapSide = 2;
				else if(strcmpi(s, "largest") == 0) g[n].XmlShape.WrapSide = 3;
				// wrapThrough is recorded exactly like wrapTight.
				g[n].XmlShape.flags2 |= 16777216; // tight
				if(True(g[n].XmlShape.flags & 16384)) ResetUintFlag(ref g[n].XmlShape.flags, 16384); // not none
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:wrapTopAndBottom") )
	{
		if(begin)
		{
			ResetUintFlag(ref g[n].XmlShape.flags, DSEG_CLOSE);
			g[n].XmlShape.flags |= 8192; // TopAndBottom
		}
	}
	else
	if( XmlCmp(ele, EleLen, "wp:wrapNone") )
	{
		if(begin)
		{
			ResetUintFlag(ref g[n].XmlShape.flags, DSEG_CLOSE);
			g[n].XmlShape.flags |= 16384; // NONE
		}
	}
	else
	if(XmlCmp(ele, EleLen, "wp:docPr"))
	{
		if(begin)
		{
			// descr is tried as a picture file only when no picture exists yet and the name
			// contains no backslash, slash or colon. A successful insert sets ShapeType 75, as the
			// blip paths below do.
			if(XmlAttribQ(rtf, "descr", out s) && g[n].XmlShape.pic.PictId <= 0)
			{
				if(s.Length > 0 && s.IndexOfAny(new char[] {'\\', '/', ':'}) < 0)
				{
					g[n].XmlShape.pic.PictId = e.TerInsertPictureFile(s, false, 0, false);
					if(g[n].XmlShape.pic.PictId > 0) g[n].XmlShape.ShapeType = 75;
				}
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:blip") || XmlCmp(ele, EleLen, "asvg:svgBlip") )
	{
		if(begin)
		{
			// boomer records that the picture came from the base64 SDT text, so the r:embed and
			// r:link lookups are skipped.
			bool boomer = false;
			// The picture can come from base64 text gathered in the group's pSdtText while this
			// XmgFlags2 bit is set. If DecodeBase64 returns null or the image fails to load, no
			// picture id results and the relationship lookups run instead.
			if(True(g[n].XmgFlags2 & 1048576) && g[n].pSdtText != null)
			{
				b = DecodeBase64(g[n].pSdtText, g[n].SdtTextLen, out i);
				if(b != null)
				{
					img = null;
					// Image.FromStream throws on bytes it cannot read as an image. The exception
					// is swallowed, so the element is simply left without a picture.
					try { ms = new MemoryStream(b); img = Image.FromStream(ms); } catch(Exception) {}
					if(img != null) g[n].XmlShape.pic.PictId = PictFromImage(img, 0, true, "");
				}

				if(g[n].XmlShape.pic.PictId > 0)
				{
					k = g[n].XmlShape.pic.PictId;
					// The decoded bytes become the slot's picture data and the file name is
					// dropped, so the picture is kept as embedded bytes.
					e.TerFont[k].PictData = b;
					e.TerFont[k].PictFile = null; // erase file name
					g[n].XmlShape.ShapeType = 75;
					// Pending SDT text is cleared on every group from SdtLevel up to the current
					// level, so none of them keeps the consumed base64.
					for(i = g[n].SdtLevel; i <= n; i++)
					{
						g[i].pSdtText = null;
						g[i].SdtTextLen = 0;
					}
					boomer = true;
				}
			}
			if(!boomer)
			{
				if(XmlAttribQ(rtf, "r:embed", out s) && g[n].XmlShape.pic.PictId <= 0)
				{
					// The relationship table is refreshed before a linear search for a matching
					// ResId, compared ignoring case. i equal to TotalXmlRels means no match, and
					// nothing is loaded.
					UpdateXmlRels(rtf);
					for(i = 0; i < rtf.TotalXmlRels; i++) if(strcmpi(rtf.rels[i].ResId, s) == 0) break;
					if(i < rtf.TotalXmlRels)
					{
						bool IsMedia;
						// The target's bytes are read from the input described by InputType, file
						// and XmlBuf, then loaded the same way as on the base64 path.
						b = GetXmlFileData(rtf.InputType, rtf.file, rtf.XmlBuf, rtf.BufLen, rtf.rels[i].target, out IsMedia);
						if(b != null)
						{
							img = null;
							try { ms = new MemoryStream(b); img = Image.FromStream(ms); } catch(Exception) {}
							if(img != null) g[n].XmlShape.pic.PictId = PictFromImage(img, 0, true, "");
						}

						if(g[n].XmlShape.pic.PictId > 0)
						{
							k = g[n].XmlShape.pic.PictId;
							e.TerFont[k].PictData = b;
							e.TerFont[k].PictFile = null; // erase file name
							g[n].XmlShape.ShapeType = 75;
						}
					}
				}
				else
				if(XmlAttribQ(rtf, "r:link", out s) && g[n].XmlShape.pic.PictId <= 0)
				{
					UpdateXmlRels(rtf);
					for(i = 0; i < rtf.TotalXmlRels; i++) if(strcmpi(rtf.rels[i].ResId, s) == 0) break;
					// r:link is followed only for a relationship marked external. Its target is
					// passed to TerInsertPictureFile as a file name instead of being read from the
					// input.
					if(i < rtf.TotalXmlRels && rtf.rels[i].external)
					{
						g[n].XmlShape.pic.PictId = e.TerInsertPictureFile(rtf.rels[i].target, false, 0, false);
						if(g[n].XmlShape.pic.PictId > 0) g[n].XmlShape.ShapeType = 75;
					}
				}
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:lum") ) // WaterMark Washout
	{
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			int len;
			// These defaults stand in for whichever of bright and contrast is absent. The
			// adjustment is applied only when at least one of them is present.
			int brt = 0x4ccd;
			int cnt = 0x599a;
			bool IsLum = false;
			if(XmlAttribQ(rtf, "bright", out s))
			{
				len = s.Length;
				// A trailing 'f' is stripped before parsing, so "70000f" reads as 70000.
				if(len > 0 && s[len-1] == 'f') s = s.Substring(0, len-1);
				brt = ToInt(s);
				IsLum = true;
			}
			if(XmlAttribQ(rtf, "contrast", out s))
			{
				len = s.Length;
				if(len > 0 && s[len-1] == 'f') s = s.Substring(0, len-1);
				cnt = ToInt(s);
				IsLum = true;
			}
			if(IsLum)
			{
				ApplyPictureBrightnessContrast(g[n].XmlShape.pic.PictId, brt, cnt);
				if(g[n].XmlShape.IsWatermark) e.WmWashed = true;
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:xfrm") )
	{
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			if(XmlAttribQ(rtf, "rot", out s))
			{
				i = g[n].XmlShape.pic.PictId;
				// For example, rot="5400000" stores 90. The integer division drops fractions, so
				// 5430000 also gives 90.
				e.TerFont[i].rotation = ToInt(s) / 60000; //angle is 60000-multiple
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:ln" ) ) // line color
	{
		// Opening a:ln gives the picture a default 20-wide black border and sets a group bit.
		// a:noFill, a:schemeClr and a:lumMod change the border only while that bit is set, and the
		// end tag clears it.
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			i = g[n].XmlShape.pic.PictId;
			e.TerFont[i].HasBorder = true;
			e.TerFont[i].BorderWidth = 20;
			e.TerFont[i].BorderColor = CLR_BLACK;
			g[n].XmgFlags3 |= 524288;
		}
		else
		{
			ResetUintFlag(ref g[n].XmgFlags3, 524288);
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:noFill" ) ) // no line
	{
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			if(True(g[n].XmgFlags3 & 524288))
			{
				i = g[n].XmlShape.pic.PictId;
				e.TerFont[i].HasBorder = false;
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:schemeClr" ) ) // theme color
	{
		if(begin && g[n].XmlShape.pic.PictId > 0 && XmlAttribQ(rtf, "val", out s))
		{
			i = g[n].XmlShape.pic.PictId;
			// A negative theme index, or a theme color equal to CLR_AUTO, leaves the border color
			// as it was.
			j = GetXmlThemeColorIdx(rtf, s);
			if(True(g[n].XmgFlags3 & 524288))
			{
				if(j >= 0 && !IsSameColor(e.ThemeColor[j], CLR_AUTO))
					e.TerFont[i].BorderColor = e.ThemeColor[j];
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:lumMod" ) ) // theme color mod
	{
		if(begin && g[n].XmlShape.pic.PictId > 0 && XmlAttribQ(rtf, "val", out s))
		{
			i = g[n].XmlShape.pic.PictId;
			// val="75000" gives 75, so a red of 200 becomes 150, and each channel is capped at
			// 255. lumMod scales whatever BorderColor already holds, so it depends on the
			// preceding a:schemeClr having set the base color.
			j = ToInt(s) / 1000;
			if(True(g[n].XmgFlags3 & 524288))
			{
				Color c = e.TerFont[i].BorderColor;
				int r = c.R, gr = c.G, bl = c.B;
				r = r * j / 100; if(r > 255) r = 255;
				gr = gr * j / 100; if(gr > 255) gr = 255;
				bl = bl * j / 100; if(bl > 255) bl = 255;
				e.TerFont[i].BorderColor = ToColor(r, gr, bl);
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:clrFrom") ) // chroma: transparent color from
	{
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			// clrFrom and clrTo only mark that their children are being read. a:srgbClr and
			// a:sysClr act under clrFrom, and a:alpha acts under clrTo.
			g[n].XmgFlags2 |= 67108864;
		}
		else
		{
			ResetUintFlag(ref g[n].XmgFlags2, 67108864);
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:clrTo") ) // chroma: transparent color to
	{
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			g[n].XmgFlags2 |= 134217728;
		}
		else
		{
			ResetUintFlag(ref g[n].XmgFlags2, 134217728);
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:srgbClr") )
	{
		if(begin && g[n].XmlShape.pic.PictId > 0 )
		{
			if(True(g[n].XmgFlags2 & 67108864))
			{
				if(XmlAttribQ(rtf, "val", out s))
				{
					i = g[n].XmlShape.pic.PictId;
					// Inside clrFrom, the hex value becomes the picture's transparent color, with
					// CLR_WHITE as the fallback passed to GetXmlHexColor.
					e.TerFont[i].PictXparentColor = GetXmlHexColor(rtf, s, CLR_WHITE);
				}
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:sysClr") )
	{
		if(begin && g[n].XmlShape.pic.PictId > 0 )
		{
			if(True(g[n].XmgFlags2 & 67108864))
			{
				if(XmlAttribQ(rtf, "val", out s))
				{
					i = g[n].XmlShape.pic.PictId;
					e.TerFont[i].PictXparentColor = GetXmlHexColor(rtf, s, CLR_WHITE);
				}
			}
		}
	}
	else
	if( XmlCmp(ele, EleLen, "a:alpha") )
	{
		if(begin && g[n].XmlShape.pic.PictId > 0)
		{
			if(True(g[n].XmgFlags2 & 134217728))
			{
				if(XmlAttribQ(rtf, "val", out s))
				{
					i = g[n].XmlShape.pic.PictId;
					j = ToInt(s);
					// val="30" makes the picture see-through, while any value of 50 or more, such
					// as 100000, leaves it opaque.
					if(j < 50) e.TerFont[i].PictXparent = true; // Translucency is not supported. Only see-through is supported
				}
			}
		}
	}

	return true;
}

/// <summary>
/// Turns the current group's XmlShape into a ParaFrame holding the picture. It returns false only
/// when no picture slot is free; when no frame slot is free it returns true with the picture slot
/// already filled.
/// </summary>
internal bool CreateXmlShape(ClsRtf rtf)
{
	StrRtfPict pic;
	StrRtfGroup[] g = rtf.group;
	int n = rtf.GroupLevel;
	int i, j, k, y, z;
	int ar = 0;
	bool br = false;
	double inch;

	bool IsWM = g[n].XmlShape.IsWatermark;
	if(IsWM && e.RtfInput >= 2) return true; // no WM from XML word

	pic = g[n].XmlShape.pic;
	j = pic.PictId;
	// A shape without a picture claims a new slot of type 11, sized from the shape, so the frame
	// still gets a TerFont entry. A watermark skips SendXmlPicture here.
	if(j <= 0)
	{
		if((j = FindOpenSlot()) == -1) return false;
		pic.type = 11;
		pic.PictId = j;
		e.TerFont[j].InUse = true;
		e.TerFont[j].PictType = pic.type;
		e.TerFont[j].ObjectType = 0;
		e.TerFont[j].PictWidth = e.TerFont[j].OrigPictWidth = g[n].XmlShape.width;
		e.TerFont[j].PictHeight = e.TerFont[j].OrigPictHeight = g[n].XmlShape.height;
		if(!IsWM) SendXmlPicture(rtf, ref pic);
	}

	// z is the text width in twips: the paper width (height when not portrait) minus the left and
	// right margins. For an 8.5 inch portrait page with 1 inch margins, inch is 6.5.
	inch = (rtf.sect.IsPortrait ? rtf.sect.PprWidth : rtf.sect.PprHeight) - rtf.sect.LeftMargin - rtf.sect.RightMargin;
	z = InchesToTwips(inch);

	// With group frame bit 1, x is made relative to the left margin. The original x is kept in ar
	// and later stored as OrgX.
	if(True(g[n].FrmFlags & 1))
	{
		ar = g[n].XmlShape.x;
		br = true;
		g[n].XmlShape.x -= InchesToTwips(rtf.sect.LeftMargin);
	}

	// A missing width is filled in unless flags bit 256 is set. Aligned shapes (bits 12) take the
	// whole text width, and others run from x to the right paper edge, with a minimum of 360. For
	// example, z 9360, a right margin of 1440 and x 1000 give a width of 9800. Bit 16 records that
	// the width was derived.
	if(g[n].XmlShape.width == 0 && False(g[n].XmlShape.flags & 256))
	{
		if(True(g[n].XmlShape.flags & 12)) g[n].XmlShape.width = z;
		else g[n].XmlShape.width = z + InchesToTwips(rtf.sect.RightMargin) - g[n].XmlShape.x;
		if(g[n].XmlShape.width < 360) g[n].XmlShape.width = 360; // min width
		g[n].XmlShape.flags |= 16;
	}

	// Right (bit 4) and center (bit 8) set x from the text width. z 9360 and width 2000 give x
	// 7360, halved to 3680 when centered. A non-positive width puts x at z before halving.
	if(True(g[n].XmlShape.flags & 12))
	{
		g[n].XmlShape.x = z - g[n].XmlShape.width;
		if(!(g[n].XmlShape.width > 0)) g[n].XmlShape.x = z;
		if(True(g[n].XmlShape.flags & 8)) g[n].XmlShape.x /= 2;
	}

	// With no free frame slot, the method stops here with true and the picture slot claimed above
	// is kept.
	if((y = GetParaFrameSlot()) <= 0) return true;
	e.ParaFrame[y].InUse = true;
	e.ParaFrame[y].x = g[n].XmlShape.x;
	e.ParaFrame[y].OrgX = br ? ar : g[n].XmlShape.x;
	e.ParaFrame[y].GroupX = g[n].XmlShape.x;
	e.ParaFrame[y].ParaY = g[n].XmlShape.y;
	e.ParaFrame[y].OrgY = g[n].XmlShape.y;
	e.ParaFrame[y].GroupY = g[n].XmlShape.y;
	e.ParaFrame[y].width = g[n].XmlShape.width;
	e.ParaFrame[y].height = g[n].XmlShape.height;
	e.ParaFrame[y].MinHeight = g[n].XmlShape.height;
	e.ParaFrame[y].ZOrder = g[n].XmlShape.ZOrder;
	// A behind-text shape with no explicit ZOrder goes to -1. Any negative ZOrder then also sets
	// the behind bits in the frame's flags and flags2.
	if(e.ParaFrame[y].ZOrder == 0 && True(g[n].XmlShape.flags & 134217728)) e.ParaFrame[y].ZOrder = -1;
	e.ParaFrame[y].DistFromTextLeft = g[n].XmlShape.DistFromTextLeft;
	e.ParaFrame[y].DistFromTextRight = g[n].XmlShape.DistFromTextRight;
	e.ParaFrame[y].DistFromTextTop = g[n].XmlShape.DistFromTextTop;
	e.ParaFrame[y].DistFromTextBot = g[n].XmlShape.DistFromTextBot;
	e.ParaFrame[y].BackColor = CLR_WHITE; // prevent Black
	// The group's fill picture moves to the frame and is reset on the group, so no later shape
	// picks it up.
	e.ParaFrame[y].FillPict = g[n].shape.FillPict;
	g[n].shape.FillPict = 0;
	e.ParaFrame[y].flags = g[n].XmlShape.flags;
	e.ParaFrame[y].flags2 = g[n].XmlShape.flags2;
	if(e.ParaFrame[y].ZOrder < 0) { e.ParaFrame[y].flags |= 134217728; e.ParaFrame[y].flags2 |= 33554432; }
	if(g[n].XmlShape.canvas == 0)
	{
		// Only an inline shape that is not inside a canvas gets this flags2 bit.
		if(g[n].XmlShape.IsInline) e.ParaFrame[y].flags2 |= 128;
	}
	e.ParaFrame[y].TextLine = g[n].XmlShape.FirstLine;
	e.ParaFrame[y].TextAngle = g[n].TextAngle;
	e.ParaFrame[y].margin = g[n].XmlShape.BorderMargin;
	e.ParaFrame[y].ShapeType = g[n].XmlShape.ShapeType;
	e.ParaFrame[y].OrigShapeType = g[n].XmlShape.OrigShapeType;
	e.ParaFrame[y].LineWdth = g[n].XmlShape.LineWdth;
	e.ParaFrame[y].LineColor = g[n].XmlShape.LineColor;
	e.ParaFrame[y].BackColor = g[n].XmlShape.BackColor;
	e.ParaFrame[y].FillPattern = g[n].XmlShape.FillPattern;
	e.ParaFrame[y].AdjVal1 = g[n].XmlShape.AdjVal1;
	e.ParaFrame[y].AdjVal2 = g[n].XmlShape.AdjVal2;
	e.ParaFrame[y].InHdrFtr = True(g[n].XmgFlags & 16777216) ? 1 : 0;
	e.ParaFrame[y].canvas = g[n].XmlShape.canvas;
	// For a canvas shape, each group from its parent up to the level below the current one gets
	// this frame as its canvas. The walk stops at the first group that already has one.
	if(True(g[n].XmlShape.flags2 & 64))
	{
		i = g[n].XmlShape.parent;
		for(k = i; k < n; k++)
		{
			if(g[k].XmlShape.canvas != 0) break;
			g[k].XmlShape.canvas = y;
		}
	}
	if(g[n].XmlShape.path != null && g[n].XmlShape.path.Length > 0) ParseXmlPath(rtf, y, g[n].XmlShape.path);

	// Picture and frame point at each other: the frame's pict holds the slot, the slot's ParaFID
	// holds the frame, and FrameType is 3.
	if(j > 0)
	{
		e.ParaFrame[y].pict = j;
		e.TerFont[j].ParaFID = y;
		e.TerFont[j].FrameType = 3;
	}

	if(IsWM)
	{
		e.WmParaFID = y;
		e.ParaFrame[y].flags |= 4194304;
	}
	else
	{
		// For ShapeType 202 with a FirstLine, each text line from FirstLine to LastLine inclusive
		// is tied to this frame through fid.
		if(g[n].XmlShape.ShapeType == 202 && g[n].XmlShape.FirstLine >= 0)
		{
			i = g[n].XmlShape.FirstLine;
			for(; i <= g[n].XmlShape.LastLine; i++) e.text[i].fid = y;
		}
	}

	g[n].XmlShape.pic = pic; // copy it up again

	return true;
}

} } // namespace
