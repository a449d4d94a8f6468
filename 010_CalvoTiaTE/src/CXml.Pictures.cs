/*
 * Translates the VML and WordprocessingML picture elements of an imported document into entries on
 * the reader's group stack, one call per element begin or end. Shape-like elements push a copy of
 * the current level with Copy() when they open. Their attributes collect in group[grp].XmlShape,
 * and when the element closes the level is passed to DoXmlShapeEnd and popped. Nested v:group
 * elements record their own index as the parent of later children and map child coordinates
 * through the parent's CordX/CordY/CordWidth/CordHeight. Images named by a relationship id are
 * loaded with System.Drawing into picture ids through PictFromImage.
 */
using System;

namespace CalvoTia.TE
{
    partial class CXml : COp
    {
        /// <summary>
        /// Called once when an element opens (begin true) and once when it closes. It picks a
        /// single branch from the element name. The w:pict and w:object end tests come before the
        /// XmgFlags bit 2048 test, so those two still close even while that bit makes every other
        /// element a no-op. Every path returns true, so callers cannot tell from the result whether
        /// an element was handled.
        /// </summary>
        internal bool DoXmlPict(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
        {
            string attrib, part;
            // group is a second reference to rtf.group. The pushes below store their copies into
            // rtf.group, so group[grp] sees the new level once grp has been updated.
            tc.StrRtfGroup[] group = rtf.group;
            // grp has to be reassigned after every push or pop of rtf.GroupLevel, or later writes
            // land on the wrong level.
            int grp = rtf.GroupLevel;
            // A closing w:pict pops a level only when XmgFlags bit 524288 is set on the current
            // level, so a w:pict whose open did not set that bit falls through to the later tests.
            if (!begin && True(group[grp].XmgFlags & 524288) && XmlCmp(ele, EleLen, "w:pict") == true)
            {
                // The guard keeps GroupLevel from going below zero when the pict level was never
                // pushed.
                if (rtf.GroupLevel > 0)
                    rtf.GroupLevel--;
                // Run after the pop, so CheckXmlGroupEnd sees the level that encloses the picture.
                CheckXmlGroupEnd(rtf, 33554432, 0, "pict");
                return true;
            }
            else if (!begin && True(group[grp].XmgFlags2 & 1) && XmlCmp(ele, EleLen, "w:object") == true)
                {
                    // This is the w:object counterpart of the w:pict close, keyed on XmgFlags2 bit
                    // 1 instead.
                    if (rtf.GroupLevel > 0)
                        rtf.GroupLevel--;
                    CheckXmlGroupEnd(rtf, 33554432, 0, "object");
                    return true;
                }
            else if (True(group[grp].XmgFlags & 2048))
                return true;
            else if (XmlCmp(ele, EleLen, "wp:inline") == true) // inline graphic
            {
                // Both flags are set on open and on close, with no begin test, for the current
                // level only.
                group[grp].XmlShape.IsInline = true;
                group[grp].XmlShape.InlineFound = true;
            }
            else if (XmlCmp(ele, EleLen, "v:group") == true) // grouped shapes
            {
                // Opening a v:group pushes a new level and makes it the parent that later child
                // shapes inherit through Copy(). Closing the group resets the nesting bit on that
                // level and pops it.
                if (begin)
                {
                    // When the stack is full no level is pushed, grp stays put, and the group
                    // settings below overwrite the current level.
                    if (rtf.GroupLevel+1 < MAX_RTF_GROUPS)
                    {
                        rtf.GroupLevel++;
                        // The new level starts as a copy of the enclosing one, so it inherits
                        // XmlShape.parent, the flags and the coordinates set by an outer group.
                        rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
                        grp = rtf.GroupLevel;
                    }
                    // XmgFlags2 bit 262144 marks being inside a v:group already. Here it means
                    // this group is nested.
                    if (True(group[grp].XmgFlags2 & 262144)) // shape group within shape group
                    {
                        int par = group[grp].XmlShape.parent;
                        // A parent whose count is still zero has emitted nothing yet. A temporary
                        // level with ShapeType 0 is pushed and passed to DoXmlShapeEnd so the
                        // parent exists before its first child.
                        if (group[par].XmlShape.count == 0) // make parent a shape
                        {
                            // The extra push keeps the parent's own level intact. DoXmlShapeEnd
                            // works on the temporary copy, which is popped right after.
                            if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
                            {
                                rtf.GroupLevel++;
                                rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
                                grp = rtf.GroupLevel;
                            }
                            group[grp].XmlShape.ShapeType = 0;
                            // DoXmlShapeEnd reads the level at rtf.GroupLevel, which is why the
                            // temporary push must happen first.
                            DoXmlShapeEnd(rtf);
                            // This pop returns to the group's own level, and grp is reset to
                            // match.
                            if (rtf.GroupLevel > 0)
                                rtf.GroupLevel--;
                            grp = rtf.GroupLevel;
                        }
                    }

                    group[grp].XmlShape.DistFromTextLeft = 180;
                    // These defaults are set before the style attribute is read, so
                    // GetXmlStyleProps can override them.
                    group[grp].XmlShape.DistFromTextRight = 180;
                    group[grp].XmlShape.BackColor = tc.CLR_WHITE_FORCE;
                    group[grp].XmlShape.FillPattern = 1;

                    // A nested group is marked in XmgFlags3 bit 65536. A top-level group records
                    // its own level index in TopGroup.
                    if (True(group[grp].XmgFlags2 & 262144))
                    {
                        group[grp].XmgFlags3 |= 65536;
                    }
                    else
                        group[grp].XmlShape.TopGroup = grp;

                    // GetXmlStyleProps reads the CSS-like style string into the current level,
                    // including position and size.
                    if (XmlAttribQ(rtf, "style", out attrib) == true)
                        GetXmlStyleProps(rtf, attrib);

                    // coordorigin "10,20" splits at the first comma into CordX = ToInt("10") and
                    // CordY = ToInt("20"). Without a comma, pos ends at the length, only CordX is
                    // set, and CordY keeps its inherited value.
                    if (XmlAttribQ(rtf, "coordorigin", out attrib) == true)
                    {
                        // The loop leaves pos at the first comma, or at len when there is none.
                        int len = attrib.Length, pos = 0;
                        for (; pos < len; pos++)
                        {
                            if (attrib[pos] == ',')
                                break;
                        }
                        part = attrib.Substring(0, pos);
                        group[grp].XmlShape.CordX = ToInt(part);
                        // pos < len only when a comma was found. Everything after it goes to ToInt
                        // as one string.
                        if (pos < len)
                            group[grp].XmlShape.CordY = ToInt(attrib.Substring(pos+1));
                    }
                    // coordsize is split the same way into CordWidth and CordHeight. Together with
                    // CordX/CordY it defines the group's internal coordinate box.
                    if (XmlAttribQ(rtf, "coordsize", out attrib) == true)
                    {
                        int len = attrib.Length, pos = 0;
                        for (; pos < len; pos++)
                        {
                            if (attrib[pos] == ',')
                                break;
                        }
                        part = attrib.Substring(0, pos);
                        group[grp].XmlShape.CordWidth = ToInt(part);
                        if (pos < len)
                            group[grp].XmlShape.CordHeight = ToInt(attrib.Substring(pos+1));
                    }
                    // For a nested group, x and y came from the style in the parent's coordinate
                    // units and are scaled into the parent's space.
                    if (True(group[grp].XmgFlags2 & 262144))
                    {
                        int par = group[grp].XmlShape.parent;
                        // par < grp holds only when the parent sits lower on the stack. The
                        // mapping is skipped when par still points at this level.
                        if (True(group[par].XmgFlags2 & 262144) && par < grp)
                        {
                            // MulDiv(x - CordX, width, CordWidth) maps a coordinate. For example,
                            // parent CordX 0, CordWidth 1000, width 2000 and child x 500 give 500
                            // * 2000 / 1000 = 1000.
                            group[grp].XmlShape.x = MulDiv(group[grp].XmlShape.x-group[par].XmlShape.CordX,group[par].XmlShape.width,group[par].XmlShape.CordWidth);
                            group[grp].XmlShape.y = MulDiv(group[grp].XmlShape.y-group[par].XmlShape.CordY,group[par].XmlShape.height,group[par].XmlShape.CordHeight);
                        }
                        group[grp].XmlShape.GroupParent = par;
                    }
                    else
                        group[grp].XmlShape.GroupParent = -1;
                    // Setting parent = grp after the mapping makes this group the parent of every
                    // child level copied from it. count = 0 marks it as not yet emitted.
                    group[grp].XmlShape.parent = grp;
                    group[grp].XmlShape.count = 0;
                    // The nesting bit is set last, so the tests above still saw whether this group
                    // itself was nested.
                    group[grp].XmgFlags2 |= 262144;
                }
                else
                {
                    // Resetting the bit before the pop affects only the popped level. The
                    // enclosing level keeps its own copy of the flag.
                    tc.ResetUintFlag(ref group[grp].XmgFlags2, 262144);
                    if (rtf.GroupLevel > 0)
                        rtf.GroupLevel--;
                }
            }
            else if (XmlCmp(ele, EleLen, "v:shape") == true || XmlCmp(ele, EleLen, "v:rect") == true ||
                XmlCmp(ele, EleLen, "v:oval") == true || XmlCmp(ele, EleLen, "v:line") == true ||
                XmlCmp(ele, EleLen, "v:roundrect") == true || XmlCmp(ele, EleLen, "v:image") == true)
            {
                // A shape opens by working out a numeric type and pushing a level. Attributes then
                // fill XmlShape, and the matching close passes the level to DoXmlShapeEnd.
                if (begin)
                {
                    int type = 0;
                    bool found = false;
                    // rtf.flags bit 4096 is set on every shape open and is not reset in this
                    // method.
                    rtf.flags |= 4096;
                    // XmgFlags2 bit 256 on the enclosing level is carried into the shape as
                    // XmlShape.flags2 bit 512.
                    if (True(group[grp].XmgFlags2 & 256))
                    {
                        group[grp].XmlShape.flags2 |= 512;
                    }
                    // type="#_x0000_t75" yields IndexOf("_t") = 7, stype "_t75" and type 75, with
                    // found set. A type attribute without "_t" leaves type 0 and found false. A
                    // missing type attribute gives type 1, and found stays false.
                    if (XmlAttribQ(rtf, "type", out attrib) == true)
                    {
                        string stype = null;
                        int pos = attrib.IndexOf("_t");
                        if (pos >= 0)
                            stype = attrib.Substring(pos);
                        if (stype != null && stype.Length > 2)
                        {
                            // stype.Length > 2 ensures at least one character follows "_t" before
                            // ToInt is applied.
                            type = ToInt(stype.Substring(2));   // type=<width>_t<shape type>
                            found = true;
                        }
                    }
                    else
                        type = 1;
                    // Type 4 is remapped to 110 before any branch below compares it.
                    if (type == 4)
                        type = 110;

                    // The shape gets its own level whenever the stack has room. The close branch
                    // pops it.
                    if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
                    {
                        rtf.GroupLevel++;
                        rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
                        grp = rtf.GroupLevel;
                    }

                    // Inside a group, the same make-parent-a-shape step as in the v:group branch
                    // runs before the first child. The child's start position is then the group's
                    // coordorigin mapped into the group's width and height.
                    if (True(group[grp].XmgFlags2 & 262144))
                    {
                        int par = group[grp].XmlShape.parent;
                        if (group[par].XmlShape.count == 0) // make parent a shape
                        {
                            if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
                            {
                                rtf.GroupLevel++;
                                rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
                                grp = rtf.GroupLevel;
                            }
                            group[grp].XmlShape.ShapeType = 0;
                            DoXmlShapeEnd(rtf);
                            if (rtf.GroupLevel > 0)
                                rtf.GroupLevel--;
                            grp = rtf.GroupLevel;
                        }
                        group[grp].XmlShape.x = MulDiv(-group[par].XmlShape.CordX, group[par].XmlShape.width, group[par].XmlShape.CordWidth);
                        // With CordY 100, CordHeight 1000 and parent height 2000, y starts at
                        // MulDiv(-100, 2000, 1000) = -200. The style read later may adjust it.
                        group[grp].XmlShape.y = MulDiv(-group[par].XmlShape.CordY, group[par].XmlShape.height, group[par].XmlShape.CordHeight);
                        // Bits inherited from the parent shape's flags and flags2 are reset so the
                        // child does not take them over.
                        tc.ResetUintFlag(ref group[grp].XmlShape.flags, 33554444);
                        tc.ResetUintFlag(ref group[grp].XmlShape.flags2, 16);
                    }
                    // A shape with no usable type whose style height converts to 0 twips is
                    // treated as type 20 and takes the line branch below.
                    if (type == 0)
                    {
                        if (XmlAttribQ(rtf, "style", out attrib) == true)
                        {
                            bool abs;
                            string height = "";
                            // ExtractStyleAttrib pulls the height property out of the style
                            // string, and SizeToTwips converts it.
                            if (ExtractStyleAttrib(attrib, "height", out height) == true)
                            {
                                int size = SizeToTwips(height, false, true, out abs);
                                if (size == 0)
                                    type = 20;
                            }
                        }
                    }
                    group[grp].XmlShape.FirstLine = group[grp].XmlShape.LastLine = -1;
                    // TypeFound is read by the v:imagedata branch, which may change an untyped
                    // shape into an image.
                    group[grp].XmlShape.TypeFound = found;
                    // The element name takes priority. v:oval or type 120 gives ShapeType 3,
                    // v:roundrect 2, and v:rect 1. All of them set flags bit 512.
                    if (XmlCmp(ele, EleLen, "v:rect") == true || XmlCmp(ele, EleLen, "v:roundrect") == true ||
                        XmlCmp(ele, EleLen, "v:oval") == true ||
                        type == 120) // rectangle shape
                    {
                        if (XmlCmp(ele, EleLen, "v:oval") == true || type == 120)
                            group[grp].XmlShape.ShapeType = 3;
                        else if (XmlCmp(ele, EleLen, "v:roundrect") == true)
                            group[grp].XmlShape.ShapeType = 2;
                        else
                            group[grp].XmlShape.ShapeType = 1;
                        group[grp].XmlShape.flags |= 512;
                    }
                    else if (XmlCmp(ele, EleLen, "v:line") == true || type == 32 ||
                        type == 20 || type == 13) // line
                    {
                        // Type 13 keeps its own type with bit 512. v:line and types 32 and 20 all
                        // become ShapeType 20 with bit 256, which enables the from/to handling
                        // below.
                        if (type == 13)
                        {
                            group[grp].XmlShape.ShapeType = type;
                            group[grp].XmlShape.flags |= 512;
                        }
                        else
                        {
                            group[grp].XmlShape.ShapeType = 20;
                            group[grp].XmlShape.flags |= 256;
                        }
                    }
                    else if (type == 202)
                    {
                        // Type 202 keeps its type and gets flags bit 128, the same bit the
                        // v:textbox branch sets.
                        group[grp].XmlShape.ShapeType = type;
                        group[grp].XmlShape.flags |= 128;
                    }
                    else if (type == 75) // image
                    {
                        // Inside a group, an image gets ShapeType 75 only once the parent has been
                        // emitted (count > 0). Otherwise ShapeType keeps its inherited value.
                        if (True(group[grp].XmgFlags2 & 262144))
                        {
                            int par = group[grp].XmlShape.parent;
                            if (group[par].XmlShape.count > 0)
                                group[grp].XmlShape.ShapeType = type;
                        }
                        else
                            group[grp].XmlShape.ShapeType = type;
                        // Crop attributes are read only on a v:image element, and only when they
                        // end in "%".
                        if (XmlCmp(ele, EleLen, "v:image"))
                        {
                            attrib = "";
                            if (XmlAttribQ(rtf, "cropleft", out attrib) == true)
                            {
                                if (attrib.EndsWith("%") == true)
                                {
                                    // "25%" becomes "25", so CropLeft = 25 * 1000 = 25000. A value
                                    // without "%" is ignored.
                                    int len = attrib.Length;
                                    attrib = attrib.Substring(0, len-1);
                                    group[grp].XmlShape.pic.CropLeft = ToInt(attrib) * 1000;
                                }
                            }
                            if (XmlAttribQ(rtf, "cropright", out attrib) == true)
                            {
                                if (attrib.EndsWith("%") == true)
                                {
                                    int len = attrib.Length;
                                    attrib = attrib.Substring(0, len-1);
                                    group[grp].XmlShape.pic.CropRight = ToInt(attrib) * 1000;
                                }
                            }
                            if (XmlAttribQ(rtf, "croptop", out attrib) == true)
                            {
                                if (attrib.EndsWith("%") == true)
                                {
                                    int len = attrib.Length;
                                    attrib = attrib.Substring(0, len-1);
                                    group[grp].XmlShape.pic.CropTop = ToInt(attrib) * 1000;
                                }
                            }
                            if (XmlAttribQ(rtf, "cropbottom", out attrib) == true)
                            {
                                if (attrib.EndsWith("%") == true)
                                {
                                    int len = attrib.Length;
                                    attrib = attrib.Substring(0, len-1);
                                    group[grp].XmlShape.pic.CropBot = ToInt(attrib) * 1000;
                                }
                            }
                        }
                    }
                    else if (type == 201) // OCX control place-holder
                    {
                        // Type 201 sets only ShapeType, with none of the flag bits the other
                        // branches add.
                        group[grp].XmlShape.ShapeType = type;
                    }
                    else if (type > 0) // generic object
                    {
                        // Any other positive type, including the default 1 for a missing type
                        // attribute, keeps its number with flags bit 512.
                        group[grp].XmlShape.ShapeType = type;
                        group[grp].XmlShape.flags |= 512;
                    }

                    // Only a shape outside any group gets flags bit 16384 and the 180-unit left
                    // and right text distances.
                    if (False(group[grp].XmgFlags2 & 262144))
                    {
                        group[grp].XmlShape.flags |= 16384;
                        group[grp].XmlShape.DistFromTextLeft = 180;
                        group[grp].XmlShape.DistFromTextRight = 180;
                    }
                    group[grp].XmlShape.BackColor = tc.CLR_WHITE_FORCE;
                    group[grp].XmlShape.FillPattern = 1;
                    // Every non-image shape starts with LineWdth 15 and flags bit 1024. The
                    // strokeweight and stroked attributes below can change both.
                    if (type != 75)
                    {
                        group[grp].XmlShape.LineWdth = 15;
                        group[grp].XmlShape.flags |= 1024;
                    }
                    // A positive e.RtfCurCellId at the time the shape opens sets flags bit
                    // 16777216.
                    if (e.RtfCurCellId > 0)
                        group[grp].XmlShape.flags |= 16777216;

                    // ShapeId holds the raw id attribute string.
                    if (XmlAttribQ(rtf, "id", out attrib) == true)
                    {
                        group[grp].XmlShape.ShapeId = attrib;
                    }
                    if (XmlAttribQ(rtf, "style", out attrib) == true)
                        GetXmlStyleProps(rtf, attrib);
                    // strokeweight replaces LineWdth. Bit 1024 is added only for a positive width,
                    // and a zero width does not reset it.
                    if (XmlAttribQ(rtf, "strokeweight", out attrib) == true)
                    {
                        bool rel;
                        group[grp].XmlShape.LineWdth = SizeToTwips(attrib, true, false, out rel);
                        if (group[grp].XmlShape.LineWdth > 0)
                            group[grp].XmlShape.flags |= 1024;
                    }
                    // fillcolor "auto" maps to CLR_WHITE, and any other value goes through
                    // ExtractHtmlColor2. FillPattern is 1 in both cases, but the later filled
                    // attribute can still set it to 0.
                    if (XmlAttribQ(rtf, "fillcolor", out attrib) == true)
                    {
                        if (strcmpi(attrib, "auto") == 0)
                            group[grp].XmlShape.BackColor = tc.CLR_WHITE;
                        else
                        {
                            bool abs;
                            group[grp].XmlShape.BackColor = ExtractHtmlColor2(attrib, out abs, true);
                        }
                        group[grp].XmlShape.FillPattern = 1;
                    }
                    // strokecolor "auto" maps to CLR_BLACK. Other values are parsed with
                    // ExtractHtmlColor rather than the ExtractHtmlColor2 used for fill.
                    if (XmlAttribQ(rtf, "strokecolor", out attrib) == true)
                    {
                        if (strcmpi(attrib, "auto") == 0)
                            group[grp].XmlShape.LineColor = tc.CLR_BLACK;
                        else
                            group[grp].XmlShape.LineColor = ExtractHtmlColor(attrib);
                    }
                    // Only the first character is tested, so "f" or "false" resets bit 1024 and
                    // anything else sets it. Because this runs after strokeweight, stroked="f"
                    // wins over a width.
                    if (XmlAttribQ(rtf, "stroked", out attrib) == true)
                    {
                        if (attrib[0] == Convert.ToChar("f"))
                            tc.ResetUintFlag(ref group[grp].XmlShape.flags, 1024);
                        else
                            group[grp].XmlShape.flags |= 1024;

                    }
                    // A value starting with 'f' sets flags2 bit 524288. Other values change
                    // nothing.
                    if (XmlAttribQ(rtf, "o:allowoverlap", out attrib) == true)
                    {
                        if (attrib[0] == Convert.ToChar("f"))
                        {
                            group[grp].XmlShape.flags2 |= 524288;
                        }
                    }

                    // This is read after fillcolor, so filled="f" turns the fill off even when a
                    // fill color was given.
                    if (XmlAttribQ(rtf, "filled", out attrib) == true)
                    {
                        if (attrib[0] == Convert.ToChar("f"))
                            group[grp].XmlShape.FillPattern = 0;
                        else
                            group[grp].XmlShape.FillPattern = 1;
                    }

                    // adj "5400,10800" gives AdjVal1 from "5400" and AdjVal2 from "10800". Any
                    // further comma-separated values stay inside the second string passed to
                    // SizeToTwips2.
                    if (XmlAttribQ(rtf, "adj", out attrib) == true)
                    {
                        int len = attrib.Length, pos = 0;
                        bool wid;
                        for (; pos < len; pos++)
                        {
                            if (attrib[pos] == ',')
                                break;
                        }
                        part = attrib.Substring(0, pos);
                        group[grp].XmlShape.AdjVal1 = SizeToTwips2(part, true, true, out wid, false);
                        if (pos < len)
                            group[grp].XmlShape.AdjVal2 = SizeToTwips2(attrib.Substring(pos+1), false, true, out wid, false);
                    }
                    // path is always assigned, set to "" when the attribute is missing, so no
                    // value inherited from the parent level survives.
                    if (XmlAttribQ(rtf, "path", out attrib) == true)
                    {
                        group[grp].XmlShape.path = attrib;
                    }
                    else
                        group[grp].XmlShape.path = "";

                    // For lines (ShapeType 20) the from and to points replace the box. They are
                    // mapped into the group's space, then ordered so x/y is the top-left corner,
                    // width and height are non-negative, and the direction is kept in flip bits.
                    if (group[grp].XmlShape.ShapeType == 20)
                    {
                        int fx = 0, fy = 0, tx = 0, ty = 0;
                        bool flipX = false, flipY = false;
                        // from "100,50" gives fx and fy through SizeToTwips2. Without a from
                        // attribute, the start point is the box's current x and y.
                        if (XmlAttribQ(rtf, "from", out attrib) == true)
                        {
                            int len = attrib.Length, pos = 0;
                            bool wid;
                            for (; pos < len; pos++)
                            {
                                if (attrib[pos] == ',')
                                    break;
                            }
                            part = attrib.Substring(0, pos);
                            fx = SizeToTwips2(part, true, true, out wid, false);
                            // When the shape is inside a group lower on the stack, the point is
                            // scaled from the group's coordinate box. The group's own x is added
                            // only when that group is itself nested (GroupParent >= 0).
                            if (True(group[grp].XmgFlags2 & 262144) && group[grp].XmlShape.parent < grp)
                            {
                                int par = group[grp].XmlShape.parent;
                                fx = MulDiv(fx-group[par].XmlShape.CordX, group[par].XmlShape.width, group[par].XmlShape.CordWidth);
                                if (group[par].XmlShape.GroupParent >= 0)
                                    fx += group[par].XmlShape.x;
                            }
                            if (pos < len)
                            {
                                fy = SizeToTwips2(attrib.Substring(pos+1), false, true, out wid, false);
                                if (True(group[grp].XmgFlags2 & 262144) && group[grp].XmlShape.parent < grp)
                                {
                                    int par = group[grp].XmlShape.parent;
                                    fy = MulDiv(fy-group[par].XmlShape.CordY, group[par].XmlShape.height, group[par].XmlShape.CordHeight);
                                    if (group[par].XmlShape.GroupParent >= 0)
                                        fy += group[par].XmlShape.y;
                                }
                            }
                        }
                        else
                        {
                            // These fallbacks use the box already set by style, so a line given
                            // only by style keeps its start corner.
                            fx = group[grp].XmlShape.x; 
                            fy = group[grp].XmlShape.y;
                        }
                        // to is parsed and mapped exactly like from. Without it, the end is the
                        // opposite corner of the box.
                        if (XmlAttribQ(rtf, "to", out attrib) == true)
                        {
                            int len = attrib.Length, pos = 0;
                            bool wid;
                            for (; pos < len; pos++)
                            {
                                if (attrib[pos] == ',')
                                    break;
                            }
                            part = attrib.Substring(0, pos);
                            tx = SizeToTwips2(part, true, true, out wid, false);
                            if (True(group[grp].XmgFlags2 & 262144) && group[grp].XmlShape.parent < grp)
                            {
                                int par = group[grp].XmlShape.parent;
                                tx = MulDiv(tx-group[par].XmlShape.CordX, group[par].XmlShape.width, group[par].XmlShape.CordWidth);
                                if (group[par].XmlShape.GroupParent >= 0)
                                    tx += group[par].XmlShape.x;
                            }
                            if (pos < len)
                            {
                                ty = SizeToTwips2(attrib.Substring(pos+1), false, true, out wid, false);
                                if (True(group[grp].XmgFlags2 & 262144) && group[grp].XmlShape.parent < grp)
                                {
                                    int par = group[grp].XmlShape.parent;
                                    ty = MulDiv(ty-group[par].XmlShape.CordY, group[par].XmlShape.height, group[par].XmlShape.CordHeight);
                                    if (group[par].XmlShape.GroupParent >= 0)
                                        ty += group[par].XmlShape.y;
                                }
                            }
                        }
                        else
                        {
                            tx = group[grp].XmlShape.x + group[grp].XmlShape.width; 
                            ty = group[grp].XmlShape.y + group[grp].XmlShape.height;
                        }
                        // The flip bits from the style (flags2 bits 4 and 8) are the starting
                        // point and are toggled by each swap below.
                        flipX = True(group[grp].XmlShape.flags2 & 4);
                        flipY = True(group[grp].XmlShape.flags2 & 8);
                        // from (300, 0) to (100, 50) gives tx < fx, so after the swap fx 100 and
                        // tx 300 give width 200, and flipX is toggled.
                        if (tx < fx)
                        {
                            SwapInts(ref fx, ref tx);
                            flipX = !flipX;
                        }
                        if (ty < fy)
                        {
                            SwapInts(ref fy, ref ty);
                            flipY = !flipY;
                        }
                        group[grp].XmlShape.x = fx;
                        // Width and height are never negative here, because both pairs were
                        // ordered above.
                        group[grp].XmlShape.width = tx-fx;
                        group[grp].XmlShape.y = fy;
                        group[grp].XmlShape.height = ty-fy;
                        // Bits 4 and 8 are reset and then set again only from the final
                        // flipX/flipY values.
                        tc.ResetUintFlag(ref group[grp].XmlShape.flags2, 12);
                        if (flipX == true)
                            group[grp].XmlShape.flags2 |= 4;
                        if (flipY == true)
                            group[grp].XmlShape.flags2 |= 8;
                    }
                    else
                    {
                        // Non-line shapes get the parent's x/y added when the parent is itself a
                        // nested group, making their position relative to the outer space.
                        int par = group[grp].XmlShape.parent;
                        if (group[par].XmlShape.GroupParent >= 0)
                        {
                            group[grp].XmlShape.x += group[par].XmlShape.x;
                            group[grp].XmlShape.y += group[par].XmlShape.y;
                        }
                    }
                    // A text-box shape (type 202) with height from 1 to 39 is dropped. Its level
                    // is popped and SkipXmlNode passes over the rest of the element.
                    if (group[grp].XmlShape.height > 0 && group[grp].XmlShape.height < 40 && 
                        group[grp].XmlShape.ShapeType == 202)
                    {
                        if (rtf.GroupLevel > 0)
                            rtf.GroupLevel--;
                        grp = rtf.GroupLevel;
                        // grp is reset before SkipXmlNode, so later code sees the enclosing level.
                        SkipXmlNode(rtf, ele);
                    }
                }
                else
                {
                    // On close, the shape level is passed to DoXmlShapeEnd and popped.
                    bool pic = (True(group[grp].XmgFlags2 & 1) && group[grp].XmlShape.pic.PictId > 0);
                    // inlin is true only for an image shape (75) that has a picture and IsInline,
                    // while False reports InlineFound unset. Such a shape skips DoXmlShapeEnd.
                    bool inlin = (group[grp].XmlShape.IsInline == true && False(group[grp].XmlShape.InlineFound) &&
                        group[grp].XmlShape.ShapeType == 75 && group[grp].XmlShape.pic.PictId > 0);
                    if (!inlin)
                    {
                        DoXmlShapeEnd(rtf);
                    }
                    // The pop happens whether or not DoXmlShapeEnd ran, which keeps it matched
                    // with the push on open.
                    if (rtf.GroupLevel > 0)
                        rtf.GroupLevel--;
                    grp = rtf.GroupLevel;
                }
            }
            else if (XmlCmp(ele, EleLen, "v:imagedata") == true)
            {
                // Image data is loaded only once per shape (PictId <= 0), and only for shapes
                // typed 75, 201 or 0, or whose type attribute gave no number.
                if (begin == true && (group[grp].XmlShape.ShapeType == 75 || 
                        group[grp].XmlShape.ShapeType == 201 || group[grp].XmlShape.ShapeType == 0 ||
                        !group[grp].XmlShape.TypeFound) && group[grp].XmlShape.pic.PictId <= 0)
                {
                    // These are the default values used when only one of gain and blacklevel is
                    // present.
                    int brightness = 0x4CCD;
                    int contrast = 0x599A;
                    bool wash = false;
                    // gain "19661f" loses its trailing 'f' and becomes 19661. Either attribute
                    // sets wash, which later triggers ApplyPictureBrightnessContrast.
                    if (XmlAttribQ(rtf, "gain", out attrib) == true)
                    {
                        int len = attrib.Length;
                        if (len > 0 && attrib[len-1] == Convert.ToChar("f"))
                            attrib = attrib.Substring(0, len-1);
                        brightness = ToInt(attrib);
                        wash = true;
                    }
                    // blacklevel is parsed the same way as gain and replaces the contrast default.
                    if (XmlAttribQ(rtf, "blacklevel", out attrib) == true)
                    {
                        int len = attrib.Length;
                        if (len > 0 && attrib[len-1] == Convert.ToChar("f"))
                            attrib = attrib.Substring(0, len-1);
                        contrast = ToInt(attrib);
                        wash = true;
                    }
                    // The r:id is resolved against rtf.rels after UpdateXmlRels, with a linear
                    // strcmpi search. An unknown id leaves rel equal to TotalXmlRels, and nothing
                    // is loaded.
                    if (XmlAttribQ(rtf, "r:id", out attrib) == true)
                    {
                        UpdateXmlRels(rtf);
                        int rel = 0;
                        for (; rel < rtf.TotalXmlRels; rel++)
                        {
                            if (strcmpi(rtf.rels[rel].ResId, attrib) == 0)
                                break;
                        }
                        if (rel < rtf.TotalXmlRels)
                        {
                            bool abs;
                            // GetXmlFileData returns the raw bytes of the relationship target, or
                            // null when it supplies nothing.
                            byte[] buffer = GetXmlFileData(rtf.InputType, rtf.file, rtf.XmlBuf, rtf.BufLen, rtf.rels[rel].target, out abs);
                            if (buffer != null)
                            {
                                System.Drawing.Image imgPhoto = null;
                                // A decode failure is swallowed, so bad image data only leaves
                                // PictId unset and the shape without a picture.
                                try
                                {
                                    System.IO.MemoryStream mstream = new System.IO.MemoryStream(buffer);
                                    imgPhoto = System.Drawing.Image.FromStream(mstream);
                                }
                                catch (Exception)
                                { }
                                if (imgPhoto != null)
                                    group[grp].XmlShape.pic.PictId = PictFromImage(imgPhoto, 0, true, "");
                            }
                            // Once a picture id exists, the original bytes are kept in e.TerFont
                            // at that id. PictFile is set to null.
                            if (group[grp].XmlShape.pic.PictId > 0)
                            {
                                int curId = group[grp].XmlShape.pic.PictId;
                                e.TerFont[curId].PictData = buffer;
                                e.TerFont[curId].PictFile = null;
                                // A shape that had no numeric type becomes an image. Bits 128,
                                // 256, 512 and 1024 (1920 in total), which the shape branches and
                                // stroke defaults set, are reset and the line width is zeroed.
                                if (!group[grp].XmlShape.TypeFound)
                                {
                                    group[grp].XmlShape.ShapeType = 75;
                                    tc.ResetUintFlag(ref group[grp].XmlShape.flags, 1920);
                                    group[grp].XmlShape.LineWdth = 0;
                                }
                                // Brightness and contrast are applied only when gain or blacklevel
                                // was present, and e.WmWashed is then set.
                                if (wash == true)
                                {
                                    ApplyPictureBrightnessContrast(curId, brightness, contrast);
                                    e.WmWashed = true;
                                }
                                // The picture is handed on by ref, so SendXmlPicture can update
                                // the pic stored on this level.
                                SendXmlPicture(rtf, ref group[grp].XmlShape.pic);
                            }
                        }
                    }
                }
            }
            // -------- objects embedded in VML ---------
            else if (XmlCmp(ele, EleLen, "o:OLEObject") == true && False(e.TerFlags & 268435456))
            {
                // OLEObject
                if (begin == true)
                {
                    int pict_id = 0;
                    // The ShapeID is looked up in rtf.shape to find the picture id already made
                    // for that shape. Nothing further runs without a match.
                    if (XmlAttribQ(rtf, "ShapeID", out attrib) == true)
                    {
                        int rel = 0;
                        for (; rel < rtf.TotalXmlShapeIds; rel++)
                        {
                            if (strcmpi(rtf.shape[rel].ShapeId, attrib) == 0)
                                break;
                        }
                        if (rel < rtf.TotalXmlShapeIds)
                            pict_id = rtf.shape[rel].PictId;
                    }
                    if (pict_id > 0)
                    {
                        int type = 1; // embed oleobj
                        if (XmlAttribQ(rtf, "ProgID", out attrib) == true)
                        {
                            string prog = attrib;
                            // "Equation.DSMT4", "Word.Picture.8", "Document" (word), "Excel.Sheet.8", "Visio.Drawing.X"
                        }
                        if (XmlAttribQ(rtf, "Type", out attrib) == true)
                        {
                            // "Embed"
                        }
                        if (XmlAttribQ(rtf, "DrawAspect", out attrib) == true)
                        {
                            // "Content" - image, "Icon"
                        }
                        if (XmlAttribQ(rtf, "r:id", out attrib) == true)
                        {
                            UpdateXmlRels(rtf);
                            int rel = 0;
                            for (; rel < rtf.TotalXmlRels; rel++)
                            {
                                if (strcmpi(rtf.rels[rel].ResId, attrib) == 0)
                                    break;
                            }
                            if (rel < rtf.TotalXmlRels)
                            {
                                string filename = rtf.rels[rel].target;
                                if (type == 2 && rtf.rels[rel].external == true)
                                {
                                    // link
                                }
                                else
                                {
                                    bool abs;
                                    byte[] buffer = GetXmlFileData(rtf.InputType, rtf.file, rtf.XmlBuf, rtf.BufLen, rtf.rels[rel].target, out abs);
                                    if (buffer != null)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "w:control")  == true && False(e.TerFlags & 268435456))
            {
                if (begin == true)
                {
                    int pict_id = 0;
                    // A w:control is handled only if its w:shapeid matches a known shape with a
                    // picture id.
                    if (XmlAttribQ(rtf, "w:shapeid", out attrib) == true)
                    {
                        int rel = 0;
                        for (; rel < rtf.TotalXmlShapeIds; rel++)
                        {
                            if (strcmpi(rtf.shape[rel].ShapeId, attrib) == 0)
                                break;
                        }
                        if (rel < rtf.TotalXmlShapeIds)
                            pict_id = rtf.shape[rel].PictId;
                    }
                    if (pict_id > 0)
                    {
                        // OcxPictId is set before the inner part is processed, so
                        // ProcessXmlInnerFile can use the placeholder picture. It is reset to 0 at
                        // the end either way.
                        rtf.OcxPictId = pict_id;
                        if (XmlAttribQ(rtf, "w:name", out attrib) == true)
                        {
                            // The same string becomes both OcxName and OcxCaption.
                            rtf.OcxName = rtf.OcxCaption = attrib; // name is caption
                        }
                        if (XmlAttribQ(rtf, "r:id", out attrib) == true)
                        {
                            UpdateXmlRels(rtf);
                            int rel = 0;
                            for (; rel < rtf.TotalXmlRels; rel++)
                            {
                                if (strcmpi(rtf.rels[rel].ResId, attrib) == 0)
                                    break;
                            }
                            if (rel < rtf.TotalXmlRels)
                            {
                                string filename = rtf.rels[rel].target;
                                // XmFile is saved and set to 6 only around ProcessXmlInnerFile.
                                // Restoring it afterwards returns later elements to the outer
                                // part's state.
                                int save_file = rtf.XmFile;
                                rtf.XmFile = 6;
                                ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf, filename, true);
                                // When inner processing has reset OcxPictId to 0, the caption is
                                // sent as plain text in place of the control.
                                if (rtf.OcxPictId == 0) // not used as a place-holder
                                {
                                    if (rtf.OcxCaption != null && rtf.OcxCaption.Length > 0)
                                        SendXmlWideText(rtf, rtf.OcxCaption);
                                }
                                rtf.XmFile = save_file;
                            }
                        }
                        rtf.OcxPictId = 0;
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "v:textbox") == true)
            {
                // Opening a text box turns the current shape into type 202 and resets paragraph
                // state from the document default and style 0, so the box text does not inherit
                // the outer paragraph's formatting.
                if (begin)
                {
                    // The original type is kept so the close can restore it when no w:txbxContent
                    // followed.
                    group[grp].XmlShape.OrigShapeType = group[grp].XmlShape.ShapeType;
                    group[grp].XmlShape.ShapeType = 202;
                    // PARA_FRAME_OBJECT is reset via ResetUintFlag and bit 128, the text-box bit,
                    // is set. BorderMargin defaults to 144 unless inset overrides it.
                    tc.ResetUintFlag(ref group[grp].XmlShape.flags, PARA_FRAME_OBJECT);
                    group[grp].XmlShape.flags |= 128;
                    group[grp].XmlShape.BorderMargin = 144;
                    tc.ResetUintFlag(ref group[grp].XmgFlags, 262144);
                    tc.ResetUintFlag(ref group[grp].XmgFlags, 8388608);
                    tc.ResetUintFlag(ref group[grp].XmgFlags2, 4194304);
                    // XmgFlags3 bit 32768 is reset here and set by w:txbxContent. The close test
                    // below relies on this order.
                    tc.ResetUintFlag(ref group[grp].XmgFlags3, 32768);
                    // The three initialisers run in this order, and the style attribute is read
                    // after them, so it overrides the defaults.
                    SetRtfParaDefault(rtf, rtf.group);
                    InitGroupFromDocDefault(rtf);
                    InitGroupFromStyle(rtf, 0, 2, true);
                    if (XmlAttribQ(rtf, "style", out attrib) == true)
                        GetXmlStyleProps(rtf, attrib);
                    // Only the first inset value is used. "0.1in,0.05in,..." sets BorderMargin
                    // from "0.1in" alone, and the rest is ignored.
                    if (XmlAttribQ(rtf, "inset", out attrib) == true)
                    {
                        int len = attrib.Length, pos = 0;
                        bool wid;
                        for (; pos < len; pos++)
                        {
                            if (attrib[pos] == ',')
                                break;
                        }
                        part = attrib.Substring(0, pos);
                        group[grp].XmlShape.BorderMargin = SizeToTwips(part, true, true, out wid);
                    }
                }
                else
                {
                    // With no w:txbxContent seen, the shape goes back to its original type. A
                    // non-zero type gets bit 512 again, and the text-box bit 128 is reset.
                    if (False(group[grp].XmgFlags3 & 32768))
                    {
                        group[grp].XmlShape.ShapeType = group[grp].XmlShape.OrigShapeType;
                        tc.ResetUintFlag(ref group[grp].XmlShape.flags, 128);
                        if (group[grp].XmlShape.ShapeType != 0)
                            group[grp].XmlShape.flags |= 512; // because we're emulating Word shape from scratch
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "w:txbxContent") == true)
            {
                // The marker bit is set before DoXmlTextBoxContent runs, for both the open and the
                // close of the content element.
                group[grp].XmgFlags3 |= 32768;
                DoXmlTextBoxContent(rtf, begin);
            }
            else if (XmlCmp(ele, EleLen, "w10:wrap") == true)
            {
                // Wrap settings are read only when a type attribute is present. The
                // anchorx/anchory tests sit inside that same block.
                if (begin)
                {
                    if (XmlAttribQ(rtf, "type", out attrib) == true)
                    {
                        // square and tight reset DSEG_CLOSE via ResetUintFlag. topAndBottom sets
                        // flags bit 8192 and tight sets flags2 bit 16777216. Other values change
                        // no wrap bits.
                        if (strcmpi(attrib, "square") == 0)
                        {
                            tc.ResetUintFlag(ref group[grp].XmlShape.flags, DSEG_CLOSE);
                            tc.ResetUintFlag(ref group[grp].XmlShape.flags2, 16777216);
                        }
                        else if (strcmpi(attrib, "topAndBottom") == 0)
                        {
                            tc.ResetUintFlag(ref group[grp].XmlShape.flags, DSEG_CLOSE);
                            group[grp].XmlShape.flags |= 8192;
                        }
                        else if (strcmpi(attrib, "tight") == 0)
                        {
                            tc.ResetUintFlag(ref group[grp].XmlShape.flags, DSEG_CLOSE);
                            group[grp].XmlShape.flags2 |= 16777216;
                        }
                        // On the level that owns a group (parent == grp), the wrap bits are also
                        // copied onto the paragraph frames created since BeginTotalParaFrames,
                        // because those frames were made before this element arrived.
                        if (group[grp].XmlShape.parent == grp)
                        {
                            if (True(group[grp].XmgFlags2 & 262144) && e.TotalParaFrames > group[grp].XmlShape.BeginTotalParaFrames)
                            {
                                for (int i = group[grp].XmlShape.BeginTotalParaFrames; i < e.TotalParaFrames; i++)
                                {
                                    int flags = 1610637313;
                                    int flags2 = 16777216;
                                    // For each such frame the masked bits are reset and then
                                    // copied from the shape, so the frame ends up with exactly the
                                    // shape's values for those bits.
                                    tc.ResetUintFlag(ref e.ParaFrame[i].flags, flags);
                                    tc.ResetUintFlag(ref e.ParaFrame[i].flags2, flags2);
                                    e.ParaFrame[i].flags |= group[grp].XmlShape.flags & flags;
                                    e.ParaFrame[i].flags2 |= group[grp].XmlShape.flags2 & flags2;
                                }
                            }
                        }
                        // anchorx="page" resets the horizontal anchor mask, sets bit 1 and records
                        // this level in HPageGroup.
                        if (XmlAttribQ(rtf, "anchorx", out attrib) == true)
                        {
                            if (strcmpi(attrib, "page") == 0)
                            {
                                tc.ResetUintFlag(ref group[grp].XmlShape.flags, 1610612737);
                                group[grp].XmlShape.flags |= 1;
                                group[grp].HPageGroup = grp;
                            }
                        }
                        // anchory="page" resets its mask and sets bit 32. Other values leave the
                        // anchor bits alone.
                        if (XmlAttribQ(rtf, "anchory", out attrib) == true)
                        {
                            if (strcmpi(attrib, "page") == 0)
                            {
                                tc.ResetUintFlag(ref group[grp].XmlShape.flags, 268435552);
                                group[grp].XmlShape.flags |= 32;
                            }
                        }
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "v:stroke") == true)
            {
                // Any value other than "none" sets the arrow bit: flags2 bit 1 for the end and bit
                // 2 for the start. Nothing here resets them.
                if (begin)
                {
                    if (XmlAttribQ(rtf, "endarrow", out attrib) == true)
                    {
                        if (strcmpi(attrib, "none") != 0)
                            group[grp].XmlShape.flags2 |= 1;
                    }
                    if (XmlAttribQ(rtf, "startarrow", out attrib) == true)
                    {
                        if (strcmpi(attrib, "none") != 0)
                            group[grp].XmlShape.flags2 |= 2;
                    }
                }
            }
            else // generic
            {
                // Elements not matched above are accepted without effect, apart from v:fill.
                bool generic_element = true;

                if (XmlCmp(ele, EleLen, "v:fill") == true)
                {
                    if (begin)
                    {
                        // A v:fill image is resolved and decoded like v:imagedata, but its picture
                        // id goes to group[grp].shape.FillPict, and no brightness, contrast or
                        // TypeFound handling applies.
                        if (XmlAttribQ(rtf, "r:id", out attrib) == true)
                        {
                            UpdateXmlRels(rtf);
                            int rel = 0;
                            for (; rel < rtf.TotalXmlRels; rel++)
                            {
                                if (strcmpi(rtf.rels[rel].ResId, attrib) == 0)
                                    break;
                            }
                            if (rel < rtf.TotalXmlRels)
                            {
                                bool abs;
                                byte[] buffer = GetXmlFileData(rtf.InputType, rtf.file, rtf.XmlBuf, rtf.BufLen, rtf.rels[rel].target, out abs);
                                if (buffer != null)
                                {
                                    System.Drawing.Image imgPhoto = null;
                                    try
                                    {
                                        System.IO.MemoryStream mstream = new System.IO.MemoryStream(buffer);
                                        imgPhoto = System.Drawing.Image.FromStream(mstream);
                                    }
                                    catch (Exception)
                                    { }
                                    if (imgPhoto != null)
                                    {
                                        group[grp].shape.FillPict = PictFromImage(imgPhoto, 0, true, "");
                                        // flags bit 8388608 is set only when decoding produced an
                                        // image.
                                        group[grp].XmlShape.flags |= 8388608;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Every branch that reaches here, including unknown elements, reports true.
            return true;
        }

        
    }
}
