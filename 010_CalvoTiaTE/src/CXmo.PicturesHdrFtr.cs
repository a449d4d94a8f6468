/*
 * Writes pictures, watermarks and header or footer parts into the WordprocessingML package that
 * the rtf output object builds in a table of XmlBuf buffers. WriteXmlPict and WriteXmlFramePict
 * first get a relationship id from WriteXmlPictLink (external link) or WriteXmlPictData (embedded
 * media part). They then emit a w:drawing block, inline or anchored, whose a:blip points at that
 * id. Both helpers and WriteXmlHdrFtr switch the current buffer to a relationship buffer and back,
 * so the caller's current buffer must be the part being written and must carry its RelBuf.
 * WriteXmlHdrFtr creates one buffer per header or footer and fills it through WriteXmlRange or,
 * for a dummy header, WriteXmlWatermark. It then registers the part in the calling part's
 * relationships and in the content types.
 */
using System;
using System.IO;
using System.Drawing;  //area
using System.Drawing.Imaging;  //PixelFormat
using System.Runtime.InteropServices;

using tc=tools.ClsCode;

namespace CalvoTia.TE
{
	//--------------------------------------
	internal partial class CXmo:COp
	//--------------------------------------
	{
	/// <summary>
	/// Writes one picture as an inline w:drawing. Returns false only when the relationship step
	/// fails, and then no drawing markup is written; otherwise it returns true even if an
	/// OpenXmlBlock call returns false and that block's markup is skipped.
	/// </summary>
	internal bool WriteXmlPict(tc.ClsRtfOut rtf, int pict)
	{
		string      RelId;
		bool        LinkFile=false;

		// A picture is linked instead of embedded only when it has a non-empty LinkFile,
		// ObjectType is 0 and bit 16 of TerFlags is clear.
		LinkFile = e.TerFont[pict].LinkFile!=null && e.TerFont[pict].LinkFile.Length>0 &&
			e.TerFont[pict].ObjectType==0 && False(e.TerFlags & 16);
		if(LinkFile)
		{
		if(e.TerFont[pict].LinkFile.IndexOf("https://")>=0 || e.TerFont[pict].LinkFile.IndexOf("http://")>=0)
		{
		int n;
		int len=e.TerFont[pict].LinkFile.Length;
		for(n=0; n<len; n++) if(e.TerFont[pict].LinkFile[n]=='?') break;
		if(n<len) LinkFile = false;
		}
		}

		if(LinkFile)
		{
		// The relationship must exist before the markup because RelId is written into a:blip
		// below.
		if(!WriteXmlPictLink(rtf,pict,out RelId)) return false;
		}
		else
		{
		if(!WriteXmlPictData(rtf,pict,out RelId)) return false;
		}

			//------------------
			//<w:drawing>
		if(OpenXmlBlock(rtf,"w:drawing",true))
		{
			//------------------
			//<wp:inline>
		if(OpenXmlBlock(rtf,"wp:inline",false))
		{
		// The block was opened with false, so its start tag is still open; calls with an empty tag
		// name add attributes to it, and the ">" text ends it.
		WriteXmlTagInt(rtf,"","distT",0,false);
		WriteXmlTagInt(rtf,"","distB",0,false);
		WriteXmlTagInt(rtf,"","distL",0,false);
		WriteXmlTagInt(rtf,"","distR",0,false);
		WriteXmlText(rtf,">");

			//-------------------------
		WriteXmlTagInt(rtf,"wp:extent","cx",e.TerFont[pict].PictWidth*ID_SEARCH_BACK,false);
		// This size, PictWidth and PictHeight times ID_SEARCH_BACK, is repeated in a:ext below,
		// and the two must stay equal.
		WriteXmlTagInt(rtf,"","cy",e.TerFont[pict].PictHeight*ID_SEARCH_BACK,true);
		WriteXmlTagInt(rtf,"wp:effectExtent","l",0,false);
		WriteXmlTagInt(rtf,"","t",0,false);
		WriteXmlTagInt(rtf,"","r",0,false);
		WriteXmlTagInt(rtf,"","b",0,true);

		// docPr and cNvPr use the picture index pict as id; descr carries the link path and name
		// the alt text, both written as empty strings when null.
		WriteXmlTagInt(rtf,"wp:docPr","id",pict,false);
		WriteXmlTagStr(rtf,"","descr",e.TerFont[pict].LinkFile==null?"":e.TerFont[pict].LinkFile,false);
		WriteXmlTagStr(rtf,"","name",e.TerFont[pict].PictAlt==null?"":e.TerFont[pict].PictAlt,true);
			//------------------
			//<wp:cNvGraphicFramePr>
		if(OpenXmlBlock(rtf,"wp:cNvGraphicFramePr",true))
		{
		WriteXmlTagInt(rtf,"a:graphicFrameLocks","noChangeAspect",1,false);
		WriteXmlTagStr(rtf,"","xmlns:a","http://schemas.openxmlformats.org/drawingml/2006/main",true);
		CloseXmlBlock(rtf,"wp:cNvGraphicFramePr");
		}
			//------------------
			//<a:graphic>
		if(OpenXmlBlock(rtf,"a:graphic",false))
		{
		WriteXmlText(rtf,"xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"> ");
			//------------------
			//<a:graphicData>
		if(OpenXmlBlock(rtf,"a:graphicData",false))
		{
		WriteXmlText(rtf,"uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"> ");
			//------------------
			//<pic:pic>
		if(OpenXmlBlock(rtf,"pic:pic",false))
		{
		WriteXmlText(rtf,"xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"> ");
			//------------------
			//<pic:nvPicPr>
		if(OpenXmlBlock(rtf,"pic:nvPicPr",true))
		{
		WriteXmlTagInt(rtf,"pic:cNvPr","id",pict,false);
		// Unlike docPr, a null PictAlt falls back to PASTE_DESC_PICT here instead of an empty
		// string.
		WriteXmlTagStr(rtf,"","name",e.TerFont[pict].PictAlt==null?PASTE_DESC_PICT:e.TerFont[pict].PictAlt,true);
		WriteXmlTagInt(rtf,"pic:cNvPicPr","",0,true);
		CloseXmlBlock(rtf,"pic:nvPicPr");
		}
			//------------------
			//<pic:blipFill
		if(OpenXmlBlock(rtf,"pic:blipFill",true))
		{
		// r:link refers to the External relationship added by WriteXmlPictLink and r:embed to the
		// media part added by WriteXmlPictData, so this choice must match the helper called above.
		if(LinkFile) WriteXmlTagStr(rtf,"a:blip","r:link",RelId,true);
		else WriteXmlTagStr(rtf,"a:blip","r:embed",RelId,true);

			//-------------------------
		if(e.TerFont[pict].CropLeft!=0 || e.TerFont[pict].CropRight!=0 || e.TerFont[pict].CropTop!=0 || e.TerFont[pict].CropBot!=0)
		{
		// Crop amounts are scaled against the original, uncropped size, not PictWidth/PictHeight;
		// with a left crop of 150 and an original width of 1500, l becomes
		// MulDiv(150,MAX_PAGES,1500), a tenth of MAX_PAGES.
		int PicWidth=e.TerFont[pict].OrigPictWidth;
		int PicHeight=e.TerFont[pict].OrigPictHeight;
		WriteXmlTagStr(rtf,"a:srcRect","","",false);
		int val;
		if(e.TerFont[pict].CropLeft!=0)
			{
			val = MulDiv(e.TerFont[pict].CropLeft,MAX_PAGES,PicWidth);
			WriteXmlTagInt(rtf,"","l",val,false);
			}
		if(e.TerFont[pict].CropTop!=0)
			{
			val = MulDiv(e.TerFont[pict].CropTop,MAX_PAGES,PicHeight);
			WriteXmlTagInt(rtf,"","t",val,false);
			}
		if(e.TerFont[pict].CropRight!=0)
			{
			val = MulDiv(e.TerFont[pict].CropRight,MAX_PAGES,PicWidth);
			WriteXmlTagInt(rtf,"","r",val,false);
			}
		if(e.TerFont[pict].CropBot!=0)
			{
			val = MulDiv(e.TerFont[pict].CropBot,MAX_PAGES,PicHeight);
			WriteXmlTagInt(rtf,"","b",val,false);
			}
		// Closes a:srcRect after whichever sides were nonzero; when all four are zero the element
		// is not written at all.
		WriteXmlTagStr(rtf,"","","",true);
		}
			//-------------------------
			//<a:stretch>
		if(OpenXmlBlock(rtf,"a:stretch",true))
		{
		// a:fillRect inside a:stretch stretches the image over the whole frame.
		WriteXmlTagStr(rtf,"a:fillRect","","",true);
		CloseXmlBlock(rtf,"a:stretch");
		}
		CloseXmlBlock(rtf,"pic:blipFill");
		}
			//------------------
			//<pic:spPr>
		if(OpenXmlBlock(rtf,"pic:spPr",false))
		{
		WriteXmlTagStr(rtf,"","bwMode","auto",false);
		WriteXmlText(rtf,">");
			//------------------
			//<a:xfrm>
		if(OpenXmlBlock(rtf,"a:xfrm",false))
		{
		// DrawingML angles are in 60000ths of a degree, so a rotation of 90 is written as
		// rot=5400000; rot is left out when rotation is 0.
		if(e.TerFont[pict].rotation!=0) WriteXmlTagInt(rtf,"","rot",e.TerFont[pict].rotation*60000,false);
		WriteXmlText(rtf,">");
		// a:off stays at 0,0 and a:ext repeats the wp:extent size.
		WriteXmlTagInt(rtf,"a:off","x",0,false);
		WriteXmlTagInt(rtf,null,"y",0,true);
		WriteXmlTagInt(rtf,"a:ext","cx",e.TerFont[pict].PictWidth*ID_SEARCH_BACK,false);
		WriteXmlTagInt(rtf,null,"cy",e.TerFont[pict].PictHeight*ID_SEARCH_BACK,true);
		CloseXmlBlock(rtf,"a:xfrm");
		}
			//------------------
			//<a:prstGeom>
		if(OpenXmlBlock(rtf,"a:prstGeom",false))
		{
		WriteXmlTagStr(rtf,"","prst","rect",false);
		WriteXmlText(rtf,">");
		WriteXmlTagStr(rtf,"a:avLst","","",true);
		CloseXmlBlock(rtf,"a:prstGeom");
		}
		WriteXmlTagStr(rtf,"a:noFill","","",true);
			//------------------
			//<ln>
		if(OpenXmlBlock(rtf,"a:ln",false))
		{
		// 9525 EMUs is a 0.75 pt line; the a:noFill inside a:ln means the outline is not drawn.
		WriteXmlTagInt(rtf,"","w",9525,false);
		WriteXmlText(rtf,">");
		WriteXmlTagStr(rtf,"a:noFill","","",true);

		WriteXmlTagInt(rtf,"a:miter","lim",800000,true);
		WriteXmlTagStr(rtf,"a:headEnd","","",true);
		WriteXmlTagStr(rtf,"a:tailEnd","","",true);
		CloseXmlBlock(rtf,"a:ln");
		}
		CloseXmlBlock(rtf,"pic:spPr");
		}
		CloseXmlBlock(rtf,"pic:pic");
		}
		CloseXmlBlock(rtf,"a:graphicData");
		}
		CloseXmlBlock(rtf,"a:graphic");
		}
		CloseXmlBlock(rtf,"wp:inline");
		}
		CloseXmlBlock(rtf,"w:drawing");
		}
	return true;}

	//======================================================
	internal bool WriteXmlFramePict(tc.ClsRtfOut rtf, int pict)
	//======================================================
	{
	// Gives the same output as WriteXmlPict, wrapped in wp:anchor instead of wp:inline. Here the
	// link test has no '?' exception, so any non-empty LinkFile that meets the other conditions is
	// linked.
	string     RelId;

	if(e.TerFont[pict].LinkFile!=null && e.TerFont[pict].LinkFile.Length>0 &&
		e.TerFont[pict].ObjectType==0 && False(e.TerFlags & 16))
	{
	if(!WriteXmlPictLink(rtf,pict,out RelId)) return false;
	}
	else
	{
	if(!WriteXmlPictData(rtf,pict,out RelId)) return false;
	}

		//------------------
		//<w:drawing>
	if(OpenXmlBlock(rtf,"w:drawing",true))
	{
		//------------------
		//<wp:anchor>
	if(OpenXmlBlock(rtf,"wp:anchor",false))
	{
	// All anchor attributes are 0: no distance from text, not behind text, not laid out in the
	// cell, not locked, no overlap. simplePos 0 means positionH/positionV below place the picture,
	// not wp:simplePos.
	WriteXmlTagInt(rtf,"","distT",0,false);
	WriteXmlTagInt(rtf,"","distB",0,false);
	WriteXmlTagInt(rtf,"","distL",0,false);
	WriteXmlTagInt(rtf,"","distR",0,false);
	WriteXmlTagInt(rtf,"","simplePos",0,false);
	WriteXmlTagInt(rtf,"","behindDoc",0,false);
	WriteXmlTagInt(rtf,"","layoutInCell",0,false);
	WriteXmlTagInt(rtf,"","locked",0,false);
	WriteXmlTagInt(rtf,"","allowOverlap",0,false);
	WriteXmlText(rtf,">");

	WriteXmlTagInt(rtf,"wp:simplePos","x",0,false);
	WriteXmlTagInt(rtf,"","y",0,true);

		//------------------
	if(OpenXmlBlock(rtf,"wp:positionH",false))
	{
	// With relativeFrom column and paragraph and both offsets 0, the picture's top-left sits at
	// the column start and the top of the anchoring paragraph, with no text wrap.
	WriteXmlTagStr(rtf,"","relativeFrom","column",false);
	WriteXmlText(rtf,">");
	if(OpenXmlBlock(rtf,"wp:posOffset",true))
		{
		WriteXmlText(rtf,"0");
		CloseXmlBlock(rtf,"wp:posOffset");
		}
	CloseXmlBlock(rtf,"wp:positionH");
	}

		//------------------
	if(OpenXmlBlock(rtf,"wp:positionV",false))
	{
	WriteXmlTagStr(rtf,"","relativeFrom","paragraph",false);
	WriteXmlText(rtf,">");
	if(OpenXmlBlock(rtf,"wp:posOffset",true))
		{
		WriteXmlText(rtf,"0");
		CloseXmlBlock(rtf,"wp:posOffset");
		}
	CloseXmlBlock(rtf,"wp:positionV");
	}

		//------------------
	if(OpenXmlBlock(rtf,"wp:wrapNone",true))
	{
	CloseXmlBlock(rtf,"wp:wrapNone");
	}

		//-------------------------
	WriteXmlTagInt(rtf,"wp:extent","cx",e.TerFont[pict].PictWidth*ID_SEARCH_BACK,false);
	WriteXmlTagInt(rtf,"","cy",e.TerFont[pict].PictHeight*ID_SEARCH_BACK,true);
	WriteXmlTagInt(rtf,"wp:effectExtent","l",0,false);
	WriteXmlTagInt(rtf,"","t",0,false);
	WriteXmlTagInt(rtf,"","r",0,false);
	WriteXmlTagInt(rtf,"","b",0,true);

	WriteXmlTagInt(rtf,"wp:docPr","id",pict,false);
	WriteXmlTagStr(rtf,"","descr",e.TerFont[pict].LinkFile==null?"":e.TerFont[pict].LinkFile,false);
	WriteXmlTagStr(rtf,"","name",e.TerFont[pict].PictAlt==null?"":e.TerFont[pict].PictAlt,true);
		//------------------
		//<wp:cNvGraphicFramePr>
	if(OpenXmlBlock(rtf,"wp:cNvGraphicFramePr",true))
	{
	WriteXmlTagInt(rtf,"a:graphicFrameLocks","noChangeAspect",1,false);
	WriteXmlTagStr(rtf,"","xmlns:a","http://schemas.openxmlformats.org/drawingml/2006/main",true);
	CloseXmlBlock(rtf,"wp:cNvGraphicFramePr");
	}
		//------------------
		//<a:graphic>
	if(OpenXmlBlock(rtf,"a:graphic",false))
	{
	WriteXmlText(rtf,"xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"> ");
		//------------------
		//<a:graphicData>
	if(OpenXmlBlock(rtf,"a:graphicData",false))
	{
	WriteXmlText(rtf,"uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"> ");
		//------------------
		//<pic:pic>
	if(OpenXmlBlock(rtf,"pic:pic",false))
	{
	WriteXmlText(rtf,"xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"> ");
		//------------------
		//<pic:nvPicPr>
	if(OpenXmlBlock(rtf,"pic:nvPicPr",true))
	{
	WriteXmlTagInt(rtf,"pic:cNvPr","id",pict,false);
	WriteXmlTagStr(rtf,"","name",e.TerFont[pict].PictAlt==null?PASTE_DESC_PICT:e.TerFont[pict].PictAlt,true);
	WriteXmlTagInt(rtf,"pic:cNvPicPr","",0,true);
	CloseXmlBlock(rtf,"pic:nvPicPr");
	}
		//------------------
		//<pic:blipFill
	if(OpenXmlBlock(rtf,"pic:blipFill",true))
	{
	// This repeats the link test from the start of the method and must stay identical to it, so
	// r:link is used only when WriteXmlPictLink produced RelId.
	if(e.TerFont[pict].LinkFile!=null && e.TerFont[pict].LinkFile.Length>0 &&
		e.TerFont[pict].ObjectType==0 && False(e.TerFlags & 16))
		{
		WriteXmlTagStr(rtf,"a:blip","r:link",RelId,true);
		}
	else WriteXmlTagStr(rtf,"a:blip","r:embed",RelId,true);

		//-------------------------
	if(e.TerFont[pict].CropLeft!=0 || e.TerFont[pict].CropRight!=0 || e.TerFont[pict].CropTop!=0 || e.TerFont[pict].CropBot!=0)
	{
	int PicWidth=e.TerFont[pict].OrigPictWidth;
	int PicHeight=e.TerFont[pict].OrigPictHeight;
	WriteXmlTagStr(rtf,"a:srcRect","","",false);
	int val;
	if(e.TerFont[pict].CropLeft!=0)
		{
		val = MulDiv(e.TerFont[pict].CropLeft,MAX_PAGES,PicWidth);
		WriteXmlTagInt(rtf,"","l",val,false);
		}
	if(e.TerFont[pict].CropTop!=0)
		{
		val = MulDiv(e.TerFont[pict].CropTop,MAX_PAGES,PicHeight);
		WriteXmlTagInt(rtf,"","t",val,false);
		}
	if(e.TerFont[pict].CropRight!=0)
		{
		val = MulDiv(e.TerFont[pict].CropRight,MAX_PAGES,PicWidth);
		WriteXmlTagInt(rtf,"","r",val,false);
		}
	if(e.TerFont[pict].CropBot!=0)
		{
		val = MulDiv(e.TerFont[pict].CropBot,MAX_PAGES,PicHeight);
		WriteXmlTagInt(rtf,"","b",val,false);
		}
	WriteXmlTagStr(rtf,"","","",true);
	}
		//-------------------------
		//<a:stretch>
	if(OpenXmlBlock(rtf,"a:stretch",true))
	{
	WriteXmlTagStr(rtf,"a:fillRect","","",true);
	CloseXmlBlock(rtf,"a:stretch");
	}
	CloseXmlBlock(rtf,"pic:blipFill");
	}
		//------------------
		//<pic:spPr>
	if(OpenXmlBlock(rtf,"pic:spPr",false))
	{
	WriteXmlTagStr(rtf,"","bwMode","auto",false);
	WriteXmlText(rtf,">");
		//------------------
		//<a:xfrm>
	if(OpenXmlBlock(rtf,"a:xfrm",false))
	{
	if(e.TerFont[pict].rotation!=0) WriteXmlTagInt(rtf,"","rot",e.TerFont[pict].rotation*60000,false);
	WriteXmlText(rtf,">");
	WriteXmlTagInt(rtf,"a:off","x",0,false);
	WriteXmlTagInt(rtf,null,"y",0,true);
	WriteXmlTagInt(rtf,"a:ext","cx",e.TerFont[pict].PictWidth*ID_SEARCH_BACK,false);
	WriteXmlTagInt(rtf,null,"cy",e.TerFont[pict].PictHeight*ID_SEARCH_BACK,true);
	CloseXmlBlock(rtf,"a:xfrm");
	}
		//------------------
		//<a:prstGeom>
	if(OpenXmlBlock(rtf,"a:prstGeom",false))
	{
	WriteXmlTagStr(rtf,"","prst","rect",false);
	WriteXmlText(rtf,">");
	WriteXmlTagStr(rtf,"a:avLst","","",true);
	CloseXmlBlock(rtf,"a:prstGeom");
	}
	WriteXmlTagStr(rtf,"a:noFill","","",true);
		//------------------
		//<ln>
	if(OpenXmlBlock(rtf,"a:ln",false))
	{
	WriteXmlTagInt(rtf,"","w",9525,false);
	WriteXmlText(rtf,">");
	WriteXmlTagStr(rtf,"a:noFill","","",true);
	WriteXmlTagInt(rtf,"a:miter","lim",800000,true);
	WriteXmlTagStr(rtf,"a:headEnd","","",true);
	WriteXmlTagStr(rtf,"a:tailEnd","","",true);
	CloseXmlBlock(rtf,"a:ln");
	}
	CloseXmlBlock(rtf,"pic:spPr");
	}
	CloseXmlBlock(rtf,"pic:pic");
	}
	CloseXmlBlock(rtf,"a:graphicData");
	}
	CloseXmlBlock(rtf,"a:graphic");
	}

	CloseXmlBlock(rtf,"wp:anchor");
	}
	CloseXmlBlock(rtf,"w:drawing");
	}
return true;}

	//======================================================
	internal bool WriteXmlPictData(tc.ClsRtfOut rtf, int pict, out string RelId)
	//======================================================
	{
	// x is the part being written. It is captured before a media buffer is appended, so its name
	// and RelBuf are used below and it is made current again at the end.
	int x = rtf.CurXmlBuf;
	int n,p,s;
	string media="";

	RelId="";
	// A picture without an image object is not written even if PictData is present; RelId then
	// stays empty.
	if(e.TerFont[pict].image==null) return false;

	bool FirstPage=false;
	// A picture in the watermark paragraph (ParaFID equal to WmParaFID) gets a wm_ media name. Its
	// media path is kept in rtf.WatermarkMedia, so later header parts reuse that one file.
	if(e.WmParaFID>0)  //WaterMark may be not generated yet
	{
	s = e.TerFont[pict].ParaFID;
	if(s==e.WmParaFID) FirstPage=true;
	}

	RelId = string.Format("img{0}",pict);

	bool CreateMedia = true;
	// When the watermark media already exists, only a relationship to the stored path is added and
	// no buffer is appended.
	if(FirstPage && rtf.WatermarkMedia!=null && rtf.WatermarkMedia.Length>0)
	{
	media = rtf.WatermarkMedia; CreateMedia=false;
	}

	if(CreateMedia)
	{
		//------------------
	if(!(rtf.TotalXmlBufs<rtf.MaxXmlBufs)) ExpandXmlBufTable(rtf);
	int v=rtf.TotalXmlBufs;
	rtf.TotalXmlBufs++;
	rtf.XmlBuf[v] = new tc.ClsXmlBuf();
	rtf.XmlBuf[v].IsOpen = false;
	rtf.XmlBuf[v].type = 3;
	rtf.XmlBuf[v].HiComp = true;
	rtf.XmlBuf[v].compress = false;

	// The media path is built from the part name: word/document.xml with pict 5 gives
	// media/document_img5, then an extension such as .png, or media/document_wm_img5.png for the
	// watermark.
	media = rtf.XmlBuf[x].name;
	int len=media.Length;
	for(n=len-1; n>=0; n--) if(media[n]=='/') break;
	n++;
	media = "media/";
	media += rtf.XmlBuf[x].name.Substring(n);
	len=media.Length;
	for(n=len-1; n>=0; n--) if(media[n]=='.') break;
	media = media.Substring(0,n);
	media += "_";
	if(FirstPage) media += "wm_";
	media += RelId;

	bool CreateImage=true;
	Guid type = e.TerFont[pict].ImageType;

	// Raster images without stored bytes are re-encoded to PNG; WMF and EMF are left to their own
	// branches below, which save the image in metafile form.
	byte[]  data = e.TerFont[pict].PictData;
	MemoryStream ms;
	if(data==null && type!=System.Drawing.Imaging.ImageFormat.Wmf.Guid
	&& type!=System.Drawing.Imaging.ImageFormat.Emf.Guid)
		{
		ms = new MemoryStream();
		e.TerFont[pict].image.Save(ms,System.Drawing.Imaging.ImageFormat.Png);
		data = ms.GetBuffer();
		ms.Close();
		type = System.Drawing.Imaging.ImageFormat.Png.Guid;
		}

	CreateImage=true;

	// Metafiles clear CreateImage so they reach the WMF/EMF branches; a type not listed here is
	// re-encoded as PNG.
	if(type==System.Drawing.Imaging.ImageFormat.Wmf.Guid)
		{
		media += ".wmf";
		CreateImage=false;
		}
	else if(type==System.Drawing.Imaging.ImageFormat.Emf.Guid)
		{
		media += ".emf";
		CreateImage=false;
		}
	else if(type==System.Drawing.Imaging.ImageFormat.Jpeg.Guid) media+=".jpg";
	else if(type==System.Drawing.Imaging.ImageFormat.Gif.Guid) media+=".gif";
	else if(type==System.Drawing.Imaging.ImageFormat.Tiff.Guid) media+=".tif";
	else if(type==System.Drawing.Imaging.ImageFormat.Bmp.Guid) media+=".bmp";
	else if(type==System.Drawing.Imaging.ImageFormat.Png.Guid) media+=".png";
	else
		{
		ms = new MemoryStream();
		e.TerFont[pict].image.Save(ms,System.Drawing.Imaging.ImageFormat.Png);
		data = ms.GetBuffer(); ms.Close(); type = System.Drawing.Imaging.ImageFormat.Png.Guid;
		media+=".png";
		}

	if(data==null) CreateImage=false;

	// The package part name is word/ plus the media path, while the relationship below uses the
	// media path alone, relative to word/.
	rtf.XmlBuf[v].name = "word/";
	rtf.XmlBuf[v].name += media;
	int len2 = (data==null)? 0 : data.Length;

		//-------------------------
	if(CreateImage)
	{
	if(!AllocXmlBuf(rtf,v,len2)) return false;

	for(n=0; n<len2; n++) rtf.XmlBuf[v].buf[n]=data[n];
	rtf.XmlBuf[v].BufIndex = len2;
	rtf.XmlBuf[v].compress = false;
	}

		//-------------------------
	else if(type==System.Drawing.Imaging.ImageFormat.Wmf.Guid)
	{
	// A WMF gets a header struct in front of it unless its data already starts with one, so the
	// buffer is sized for the data plus the header.
	tc.StrMetaFileHdr hdr; hdr = new tc.StrMetaFileHdr();
	int j=0;

	if(data==null)
	{
	ms = new MemoryStream();
	e.TerFont[pict].image.Save(ms,System.Drawing.Imaging.ImageFormat.Wmf);
	data = ms.GetBuffer();
	ms.Close();
	}
	p = data.Length + Marshal.SizeOf(hdr);
	if(!AllocXmlBuf(rtf,v,p)) return false;

	bool AlreadyWmf=false;
	if(data.Length>22)
	{
	// These four bytes are hdr.sign in little-endian order; data longer than 22 bytes that starts
	// with them is copied without a new header.
	if(data[0]==0xD7 && data[1]==0xCD && data[2]==0xC6 && data[3]==0x9a) AlreadyWmf=true;
	}

	if(!AlreadyWmf)
	{
	hdr.sign = 0x9AC6CDD7;
	hdr.UnitsPerInch = 1000;
	// The bounding box is the picture size rescaled from 1440 to UnitsPerInch (1000) per inch: a
	// PictHeight of 2880 gives bottom 2000.
	hdr.bottom = (short)MulDiv(e.TerFont[pict].PictHeight,hdr.UnitsPerInch,1440);
	hdr.right = (short)MulDiv(e.TerFont[pict].PictWidth,hdr.UnitsPerInch,1440);
	int HdrSize = Marshal.SizeOf(hdr);
	// The header is marshalled to unmanaged memory so it can be read as 16-bit words. CheckSum is
	// the XOR of the first ten words, and the struct is marshalled again so the copied bytes
	// include it.
	IntPtr hdrPtr = Marshal.AllocCoTaskMem(HdrSize);
	Marshal.StructureToPtr(hdr, hdrPtr, true);
	for(n=0; n<10; n++) hdr.CheckSum ^= (ushort)Marshal.ReadInt16(hdrPtr, n*2);
	Marshal.StructureToPtr(hdr, hdrPtr, true);
	for(n=0; n<HdrSize; n++,j++) rtf.XmlBuf[v].buf[j]=Marshal.ReadByte(hdrPtr,n);
	Marshal.FreeCoTaskMem(hdrPtr);
	}

	// The metafile bytes follow the header, or start at 0 when no header was added; BufIndex
	// records the total written.
	p = data.Length;
	for(n=0; n<p; n++,j++) rtf.XmlBuf[v].buf[j]=data[n];
	rtf.XmlBuf[v].BufIndex = j;
	rtf.XmlBuf[v].compress = false;
	}
		//-------------------------
	else if(type==System.Drawing.Imaging.ImageFormat.Emf.Guid)
	{
	if(data==null)
		{
		try
		{
		ms = new MemoryStream();
		e.TerFont[pict].image.Save(ms,System.Drawing.Imaging.ImageFormat.Emf);
		// An EMF that saves to zero bytes ends here with false. No media buffer is filled and no
		// relationship is added.
		if(ms.Length==0) return false;
		data = ms.GetBuffer();
		ms.Close();
		}
		catch(Exception){return false;}
		// len2 was computed from the null data, so it is reset to the saved length before the
		// buffer is allocated.
		len2 = data.Length;
		}

	if(!AllocXmlBuf(rtf,v,len2)) return false;
	for(n=0; n<len2; n++) rtf.XmlBuf[v].buf[n]=data[n];
	rtf.XmlBuf[v].BufIndex = len2;
	rtf.XmlBuf[v].compress = false;
	}
	} //if create media

	// The image relationship goes into the relationship buffer of part x; the watermark path is
	// stored only after every step has succeeded.
	int RelBuf = rtf.XmlBuf[x].RelBuf;
	SwitchXmlBuf(rtf,RelBuf);
	AddRelationship(rtf,RelId,"http://schemas.openxmlformats.org/officeDocument/2006/relationships/image",media);
	SwitchXmlBuf(rtf,x);
	if(FirstPage) rtf.WatermarkMedia = media;
	return true;
	}

	//--------------------------------------
	internal bool WriteXmlPictLink(tc.ClsRtfOut rtf, int pict, out string RelId)
	//--------------------------------------
	{
	// Adds an External image relationship for the link path; no media part is created.
	int x = rtf.CurXmlBuf;

	RelId = string.Format("img{0}",pict);
	int RelBuf = rtf.XmlBuf[x].RelBuf;
	SwitchXmlBuf(rtf,RelBuf);

	// Both callers reach this only with a non-empty LinkFile, which these IndexOf calls rely on.
	string LinkFile = e.TerFont[pict].LinkFile;
	if(LinkFile.IndexOf("file://")!=0 && LinkFile.IndexOf("http://")!=0 && LinkFile.IndexOf("https://")!=0 &&
	LinkFile.IndexOf("ftp://")!=0 && LinkFile.IndexOf("www.")!=0
	)
		{
		LinkFile = "file:///";
		bool Abs=true;
		if(e.TerFont[pict].LinkFile.Length>=1 && e.TerFont[pict].LinkFile[0]=='\\') Abs = false;
		if(Abs && e.TerFont[pict].LinkFile.Length>=2 && e.TerFont[pict].LinkFile[1]==':') Abs = false;
		if(Abs) LinkFile += ".\\";
		LinkFile += e.TerFont[pict].LinkFile;
		}

	// Spaces are encoded as %20 in every link, web links included.
	LinkFile = LinkFile.Replace(" ","%20");
	AddRelationship(rtf,RelId,"http://schemas.openxmlformats.org/officeDocument/2006/relationships/image",LinkFile,"External");

	SwitchXmlBuf(rtf,x);
	return true;
	}

	//======================================================
	internal bool WriteXmlOleData(tc.ClsRtfOut rtf, int obj, string RelId)
	//======================================================
	{
	return true;}

	//======================================================
	internal bool WriteXmlOleLink(tc.ClsRtfOut rtf, int obj, string RelId)
	//======================================================
	{
	return true;
	}

	//======================================================
	internal bool WriteXmlWatermark(tc.ClsRtfOut rtf)
	//======================================================
	{
	// Writes the watermark shape in its own w:r, at most once per buffer and only into type 4
	// buffers, the type WriteXmlHdrFtr gives headers. Other parts, and documents without a
	// watermark paragraph, return true with no output.
	int x;
	x = rtf.CurXmlBuf;

	if(!(e.WmParaFID>0)) return true;
	if(!(rtf.XmlBuf[x].type==4)) return true;

	if(rtf.XmlBuf[x].WatermarkWritten) return true; //may be more than one watermark (types)

		//------------------
	if(OpenXmlBlock(rtf,"w:r",true))
	{
	WriteXmlShape(rtf,-1,e.WmParaFID);

	// The flag is set on buffer x, captured before the block was opened, so later calls for the
	// same header part write nothing.
	rtf.XmlBuf[x].WatermarkWritten=true;
	CloseXmlBlock(rtf,"w:r");
	}
	return true;
	}

	//======================================================
	internal bool WriteXmlHdrFtr(tc.ClsRtfOut rtf, int BegLine, int EndLine)
	//======================================================
	{
	// A call with BegLine and EndLine both -1 builds a header part that holds only the watermark.
	// Otherwise the two lines bound a header or footer, and only the lines strictly between them
	// are written.
	int section = GetSection(BegLine);
	int CurBuf=rtf.CurXmlBuf;
	int v=0;
	int flags;
	string relid="";
	string part="";
	bool Dummy=false;

	if(BegLine==-1 && EndLine==-1) Dummy=true;

	// A dummy part takes flag 524288, so it is named like the section's main header, such as
	// header2 for section 2.
	if(Dummy) flags = 524288;
	else flags=e.text[BegLine].flags;

	// Each flag bit picks one name (header2, header2f, header2r, header2l, footer2 and so on), and
	// the same order picks the saved flag below, so the two chains must change together.
	if(True(flags & 524288)) relid = string.Format("header{0}",section);
	else if(True(flags & 131072)) relid = string.Format("header{0}f",section);
	else if(True(flags & 4096)) relid = string.Format("header{0}r",section );
	else if(True(flags & 4194304)) relid = string.Format("header{0}l",section );
	else if(True(flags & 1048576)) relid = string.Format("footer{0}",section );
	else if(True(flags & 262144)) relid = string.Format("footer{0}f",section );
	else if(True(flags & 32768)) relid = string.Format("footer{0}r",section );
	else if(True(flags & 8388608)) relid = string.Format("footer{0}l",section );

	// LFLAG_HDRS decides header versus footer for the root element, buffer type, relationship type
	// and content type.
	if(True(flags & LFLAG_HDRS)) part="w:hdr";
	else part="w:ftr";

		// current XmlBuf used for WriteRange
	if(!(rtf.TotalXmlBufs<rtf.MaxXmlBufs)) ExpandXmlBufTable(rtf);
	// The part gets its own compressed buffer v, starting at 5000 bytes; type 4 marks headers,
	// which WriteXmlWatermark checks.
	v=rtf.TotalXmlBufs;
	rtf.TotalXmlBufs++;
	rtf.XmlBuf[v] = new tc.ClsXmlBuf();
	rtf.XmlBuf[v].IsOpen = false;

	rtf.XmlBuf[v].type = (True(flags & LFLAG_HDRS))? 4:5;

	rtf.XmlBuf[v].HiComp = true;
	rtf.XmlBuf[v].compress = true;
	string name = string.Format("word/{0}.xml",relid);
	rtf.XmlBuf[v].name = name;
	if(!AllocXmlBuf(rtf,v,5000)) return false;

	SwitchXmlBuf(rtf,v);
	WriteXmlText(rtf,"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
	OpenXmlBlock(rtf,part,false);
	WriteCommonXmlns(rtf);
	WriteXmlText(rtf,">");

		//create rel for header/footer (does not create an extra memo for document.xml.rel):
	name = string.Format("word/_rels/{0}.xml.rels",relid);
	// This relationship part, such as word/_rels/header2.xml.rels, is where WriteXmlPictData and
	// WriteXmlPictLink write while pictures inside this part are emitted.
	rtf.XmlBuf[v].RelBuf = NewXmlRelBuf(rtf,name);

	SwitchXmlBuf(rtf,v);
	if(Dummy)
	{
	OpenXmlBlock(rtf,"w:p",true);
	WriteXmlWatermark(rtf);
	CloseXmlBlock(rtf,"w:p");
	}
	else WriteXmlRange(rtf,v,BegLine+1,0,EndLine-1,e.text[EndLine-1].len,0,0);
	CloseXmlBlock(rtf,part);

		//save flag
	if(True(flags & 524288)) e.TerSect1[section].hdr.saved = true;
	else if(True(flags & 131072)) e.TerSect1[section].fhdr.saved = true;
	else if(True(flags & 4096)) e.TerSect1[section].rhdr.saved = true;
	else if(True(flags & 4194304)) e.TerSect1[section].lhdr.saved = true;
	else if(True(flags & 1048576)) e.TerSect1[section].ftr.saved = true;
	else if(True(flags & 262144)) e.TerSect1[section].fftr.saved = true;
	else if(True(flags & 32768)) e.TerSect1[section].rftr.saved = true;
	else if(True(flags & 8388608)) e.TerSect1[section].lftr.saved = true;

		//add rel to document.xml.rels
	if(rtf.XmlBuf[CurBuf].RelBuf>0)
	{
	// The calling part gets a reference only when it has a relationship buffer; the relationship
	// id equals the part name, and the target is relative, such as header2.xml.
	string target;
	target = string.Format("{0}.xml",relid);
	SwitchXmlBuf(rtf,rtf.XmlBuf[CurBuf].RelBuf);
	if(True(flags & LFLAG_HDRS)) AddRelationship(rtf,relid,"http://schemas.openxmlformats.org/officeDocument/2006/relationships/header",target);
	else AddRelationship(rtf,relid,"http://schemas.openxmlformats.org/officeDocument/2006/relationships/footer",target);
	}

		//add override to [Content_Types].xml
	name = string.Format("/word/{0}.xml",relid);
	// Each header or footer needs its own content type override, keyed by the absolute name such
	// as /word/header2.xml.
	if(True(flags & LFLAG_HDRS)) AddContentType(rtf,name,"application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml");
	else AddContentType(rtf,name,"application/vnd.openxmlformats-officedocument.wordprocessingml.footer+xml");
	// Leaves the caller's buffer current, as it was on entry.
	SwitchXmlBuf(rtf,CurBuf);
	return true;}
	}
}
