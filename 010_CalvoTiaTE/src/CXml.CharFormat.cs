/*
 * Applies WordprocessingML run-property elements (w:rPr and its children) to the current entry of
 * the group stack in a ClsRtf, one element event at a time, with begin telling a start tag from an
 * end tag. Child elements set a value on the current group and mark it in CharMask or StyleMask.
 * The closing w:rPr then hands the result on, depending on the group's flags: to the parent group,
 * to a paragraph, content-control or list-level font id, or to a table-style item. w:rPrChange
 * pushes a scratch group, resets it to document and style defaults, and on close stores its font
 * id as the parent's FmtOrigFont. The helpers resolve typeface character sets, reset text
 * direction and copy document defaults into the current group.
 */
using System;
using System.Drawing;

namespace CalvoTia.TE
{
    internal partial class CXml : COp
    {
        /// <summary>
        /// Returns true on every path. Ignored end tags also return true, so a caller cannot use
        /// the result to tell handled elements from unknown ones. gl is a local snapshot of
        /// rtf.GroupLevel and is reassigned wherever this method pushes or pops a group.
        /// </summary>
        internal bool DoXmlCharFmt(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
        {
            string val;
            // rtfgrp is the same array as rtf.group, so writes through either name change the same
            // entries.
            tc.StrRtfGroup[] rtfgrp = rtf.group;
            int gl = rtf.GroupLevel;

            int i;

            // The closing w:rPr is handled before the XmgFlags3 check further down, so it runs
            // even for groups whose child elements are being skipped. Only the first branch whose
            // flag matches is taken.
            if (!begin && XmlCmp(ele, EleLen, "w:rPr"))
            {
                if (True(rtfgrp[gl].XmgFlags & 8) && gl > 0)
                {
                    // Merges the child's run properties into the parent. Each field is copied only
                    // when its CharMask bit is set, so the parent keeps its own values for
                    // anything the child did not specify.
                    if (True(rtfgrp[gl].XmgFlags & 1024))
                    {
                        if (gl > 0)
                        {
                            // CharMask and StyleMask are overwritten, not OR-ed, so after the
                            // merge the parent's masks equal the child's.
                            rtfgrp[gl - 1].CharMask = rtfgrp[gl].CharMask;
                            rtfgrp[gl - 1].StyleMask = rtfgrp[gl].StyleMask;
                            if (True(rtfgrp[gl].CharMask & CMASK_FONT))
                            {
                                rtfgrp[gl - 1].TypeFace = rtfgrp[gl].TypeFace;
                                rtfgrp[gl - 1].TypeFaceDB = rtfgrp[gl].TypeFaceDB;
                                rtfgrp[gl - 1].TypeFaceHi = rtfgrp[gl].TypeFaceHi;
                                rtfgrp[gl - 1].TypeFaceCs = rtfgrp[gl].TypeFaceCs;
                                rtfgrp[gl - 1].CharMask = rtfgrp[gl].CharMask;
                            }

                            if (True(rtfgrp[gl].CharMask & 2))
                                rtfgrp[gl - 1].PointSize2 = rtfgrp[gl].PointSize2;

                            // style and StyleOff are copied whatever the masks say. Bits the child
                            // cleared are therefore lost in the parent too.
                            rtfgrp[gl - 1].style = rtfgrp[gl].style;
                            rtfgrp[gl - 1].StyleOff = rtfgrp[gl].StyleOff;

                            if (True(rtfgrp[gl].CharMask & 4))
                                rtfgrp[gl - 1].expand = rtfgrp[gl].expand;

                            if (True(rtfgrp[gl].CharMask & 8))
                                rtfgrp[gl - 1].TextColor = rtfgrp[gl].TextColor;

                            if (True(rtfgrp[gl].CharMask & 16))
                                rtfgrp[gl - 1].TextBkColor = rtfgrp[gl].TextBkColor;

                            if (True(rtfgrp[gl].CharMask & 32))
                                rtfgrp[gl - 1].offset = rtfgrp[gl].offset;

                            if (True(rtfgrp[gl].CharMask & 512))
                                rtfgrp[gl - 1].CharScaleX = rtfgrp[gl].CharScaleX;

                            if (True(rtfgrp[gl].CharMask & 256))
                            {
                                rtfgrp[gl - 1].rtlch = rtfgrp[gl].rtlch;
                                rtfgrp[gl - 1].CharFlow = rtfgrp[gl].CharFlow;
                            }

                            if (True(rtfgrp[gl].CharMask & 8192))
                                rtfgrp[gl - 1].lang = rtfgrp[gl].lang;

                            if (True(rtfgrp[gl].CharMask & 16384))
                                rtfgrp[gl - 1].HilightColor = rtfgrp[gl].HilightColor;
                        }
                    }
                    else
                    {
                        // Without flag 1024 the child's formatting is reduced to a font id and
                        // stored on the parent as ParaFontId, and flag 262144 on the parent
                        // records that this was done.
                        rtfgrp[gl - 1].ParaFontId = GetRtfFontId(rtf, ref rtfgrp[gl]);
                        rtfgrp[gl - 1].XmgFlags |= 262144;
                    }
                    // Pops the group that held the w:rPr. Later code in this branch, including the
                    // gflags2 check below, works on the parent.
                    rtf.GroupLevel = gl = rtf.GroupLevel - 1;
                }
                else if (True(rtfgrp[gl].XmgFlags2 & 2097152) && gl > 0)
                {
                    // Gives every group from SdtLevel up to the current level the same font id. If
                    // SdtLevel is above gl the loop does not run. This branch does not pop the
                    // stack.
                    int sdt = rtfgrp[gl].SdtLevel;
                    int fidx = GetRtfFontId(rtf, ref rtfgrp[gl]);
                    for (i = sdt; i <= gl; i++)
                    {
                        rtfgrp[i].SdtFontId = fidx;
                        rtfgrp[i].XmgFlags2 |= 4194304;
                    }
                }
                else if (True(rtfgrp[gl].XmgFlags & 65536) && gl > 0)
                {
                    // A plain font clears the list level's FontId to 0. Otherwise the level takes
                    // the font id and the masks, so StyleOff ends up in FontStylesOff.
                    if (IsRtfPlainFont(rtf, ref rtf.group[rtf.GroupLevel]))
                        rtf.pListLevel.FontId = 0;
                    else
                    {
                        rtf.pListLevel.FontId = GetRtfFontId(rtf, ref rtfgrp[gl]);
                        rtf.pListLevel.CharMask = rtfgrp[gl].CharMask;
                        rtf.pListLevel.StyleMask = rtfgrp[gl].StyleMask;
                        rtf.pListLevel.FontStylesOff = rtfgrp[gl].StyleOff;
                    }
                    rtf.GroupLevel = gl = rtf.GroupLevel - 1;
                }
                else if (True(rtfgrp[gl].XmgFlags2 & 32768))
                {
                    // Table-style character formatting goes to the item selected by CurTblStyle
                    // and CurTblStyleItem. Unlike the branches above, this one needs no gl > 0 and
                    // does not pop.
                    SetXmlTableStyleCharFmt(rtf,
                        ref e.TblStyle[rtf.CurTblStyle].item[rtf.CurTblStyleItem],
                        false);
                }

                // Runs after any pop, so it tests whichever group is now current. A group inside
                // w:rPrChange has gflags2 bit 512 set and keeps XmgFlags bit 4.
                if (False(rtfgrp[gl].gflags2 & 512))
                    tc.ResetUintFlag(ref rtfgrp[gl].XmgFlags, 4);
                return true;
            }

            // End tags other than w:rPrChange have nothing to close. Because of this return, the
            // begin checks in the rFonts and shd cases below are always true.
            if (!begin && !XmlCmp(ele, EleLen, "w:rPrChange"))
                return true;

            // While this flag is set on the current group, every run-property child element is
            // skipped, including w:rPrChange.
            if (True(rtfgrp[gl].XmgFlags3 & 262144))
                return true;

            if (XmlCmp(ele, EleLen, "w:rStyle"))
            {
                // Looks up the style id by a case-insensitive linear search of the XML style
                // table. An unknown id leaves the group unchanged, and XmgFlags bit 512 blocks the
                // lookup entirely.
                if (False(rtfgrp[gl].XmgFlags & 512) && XmlAttrib(rtf, "val", out val))
                {
                    for (i = 0; i < rtf.TotalXmlStyles; i++)
                        if (strcmpi(rtf.style[i].id, val) == 0)
                            break;
                    if (i < rtf.TotalXmlStyles)
                        InitGroupFromStyle(rtf, i, 1, true);
                }
            }
            else if (XmlCmp(ele, EleLen, "w:rFonts"))
            {
                if (begin)
                {
                    // Only hint="default" is recorded, as CharMask bit 32768. Other hint values
                    // are ignored.
                    if (XmlAttrib(rtf, "hint", out val))
                    {
                        if (val == "default")
                            rtfgrp[gl].CharMask |= 32768;
                    }

                    // ascii fills all four typeface slots first. eastAsia, hAnsi and cs then
                    // override only their own slot, so the order of these blocks matters.
                    if (XmlAttrib(rtf, "ascii", out val))
                    {
                        rtfgrp[gl].TypeFace = val;
                        rtfgrp[gl].TypeFaceDB = val;
                        rtfgrp[gl].TypeFaceHi = val;
                        rtfgrp[gl].TypeFaceCs = val;
                        rtfgrp[gl].CharMask |= CMASK_FONT;
                    }
                    if (XmlAttrib(rtf, "eastAsia", out val))
                    {
                        rtfgrp[gl].TypeFaceDB = val;
                        // While gflags bit 16 is set, the per-script slot still gets the name but
                        // its mask bit is not set.
                        if (False(rtfgrp[gl].gflags & 16))
                            rtfgrp[gl].CharMask |= 1024;
                    }
                    if (XmlAttrib(rtf, "hAnsi", out val))
                    {
                        rtfgrp[gl].TypeFaceHi = val;
                        if (False(rtfgrp[gl].gflags & 16))
                            rtfgrp[gl].CharMask |= 4096;
                    }
                    if (XmlAttrib(rtf, "cs", out val))
                    {
                        rtfgrp[gl].TypeFaceCs = val;
                        if (False(rtfgrp[gl].gflags & 16))
                            rtfgrp[gl].CharMask |= 2048;
                    }

                    // Theme attributes are read after the explicit names, so a theme font replaces
                    // an explicit name in the same slot. The last argument picks the slot: 1,
                    // 1024, 4096 or 2048, matching the mask bits used above.
                    if (XmlAttrib(rtf, "asciiTheme", out val))
                    {
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFace, val, 1);
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFaceDB, val, 1024);
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFaceHi, val, 4096);
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFaceCs, val, 2048);
                        rtfgrp[gl].CharMask |= CMASK_FONT;
                        if (strcmpi(val, "majorEastAsia") == 0)
                            rtfgrp[gl].UseAsianTextFont = true;
                    }
                    if (XmlAttrib(rtf, "eastAsiaTheme", out val))
                    {
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFaceDB, val, 1024);
                        if (False(rtfgrp[gl].gflags & 16))
                            rtfgrp[gl].CharMask |= 1024;
                    }
                    if (XmlAttrib(rtf, "cstheme", out val))
                    {
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFaceCs, val, 2048);
                        if (False(rtfgrp[gl].gflags & 16))
                            rtfgrp[gl].CharMask |= 2048;
                    }
                    if (XmlAttrib(rtf, "hAnsiTheme", out val))
                    {
                        SetXmlThemeFont(rtf, ref rtfgrp[gl].TypeFaceHi, val, 4096);
                        if (False(rtfgrp[gl].gflags & 16))
                            rtfgrp[gl].CharMask |= 4096;
                    }

                    // Runs after all rFonts attributes are applied, so character sets and families
                    // follow the final typeface names.
                    SetXmlGroupFontProps(rtf);
                }
            }
            else if (XmlCmp(ele, EleLen, "w:sz"))
            {
                // WordprocessingML gives w:sz in half-points. The value is stored unchanged, and
                // CharMask bit 2 is set only when val is present.
                if (XmlAttrib(rtf, "val", out val))
                {
                    rtfgrp[gl].PointSize2 = ToInt(val);
                    rtfgrp[gl].CharMask |= 2;
                }
            }
            else if (XmlCmp(ele, EleLen, "w:b"))
            {
                // Toggle pattern, used the same way by b, i, strike, dstrike, caps, smallCaps and
                // vanish. On sets the style bit. Off clears it and also records it in StyleOff, so
                // an explicit off can be told apart from unspecified. StyleMask is marked either
                // way.
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 2;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 2);
                    rtfgrp[gl].StyleOff |= 2;
                }
                rtfgrp[gl].StyleMask |= 2;
            }
            else if (XmlCmp(ele, EleLen, "w:i"))
            {
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 4;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 4);
                    rtfgrp[gl].StyleOff |= 4;
                }
                rtfgrp[gl].StyleMask |= 4;
            }
            else if (XmlCmp(ele, EleLen, "w:u"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    // u with no val attribute changes nothing. "none" clears every WM_KEYUP bit
                    // and records them in StyleOff. "double" sets bit 256, and any other value
                    // sets bit 1.
                    if (strcmpi(val, "none") == 0)
                    {
                        tc.ResetUintFlag(ref rtfgrp[gl].style, WM_KEYUP);
                        rtfgrp[gl].StyleOff |= WM_KEYUP;
                    }
                    else if (strcmpi(val, "double") == 0)
                        rtfgrp[gl].style |= 256;
                    else
                        rtfgrp[gl].style |= 1;
                    rtfgrp[gl].StyleMask |= WM_KEYUP;
                }
            }
            else if (XmlCmp(ele, EleLen, "w:strike"))
            {
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 8;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 8);
                    rtfgrp[gl].StyleOff |= 8;
                }
                rtfgrp[gl].StyleMask |= 8;
            }
            else if (XmlCmp(ele, EleLen, "w:dstrike"))
            {
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 524288;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 524288);
                    rtfgrp[gl].StyleOff |= 524288;
                }
                rtfgrp[gl].StyleMask |= 524288;
            }
            else if (XmlCmp(ele, EleLen, "w:caps"))
            {
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 65536;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 65536);
                    rtfgrp[gl].StyleOff |= 65536;
                }
                rtfgrp[gl].StyleMask |= 65536;
            }
            else if (XmlCmp(ele, EleLen, "w:smallCaps"))
            {
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 131072;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 131072);
                    rtfgrp[gl].StyleOff |= 131072;
                }
                rtfgrp[gl].StyleMask |= 131072;
            }
            else if (XmlCmp(ele, EleLen, "w:vanish"))
            {
                if (XmlAttribVal(rtf))
                    rtfgrp[gl].style |= 64;
                else
                {
                    tc.ResetUintFlag(ref rtfgrp[gl].style, 64);
                    rtfgrp[gl].StyleOff |= 64;
                }
                rtfgrp[gl].StyleMask |= 64;
            }
            else if (XmlCmp(ele, EleLen, "w:spacing"))
            {
                // CharMask bit 4 is set even when val is missing, so expand then keeps its earlier
                // value but counts as specified.
                if (XmlAttrib(rtf, "val", out val))
                    rtfgrp[gl].expand = ToInt(val);
                rtfgrp[gl].CharMask |= 4;
            }
            else if (XmlCmp(ele, EleLen, "w:highlight"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    // "none" leaves HilightColor as it was but still marks it specified.
                    if (strcmpi(val, "none") != 0)
                        rtfgrp[gl].HilightColor = GetXmlHilightColor(rtf, val);
                    rtfgrp[gl].CharMask |= 16384;
                }
            }
            else if (XmlCmp(ele, EleLen, "w:shd"))
            {
                if (begin)
                {
                    // patt stays 0 for a val that is not clear, solid or a pct form. A pattern
                    // colour is then scaled to black, and with no colour and no fill the
                    // background is white.
                    int patt = 0; ;
                    int clr;
                    bool usercolor = false;

                    if (XmlAttrib(rtf, "fill", out val))
                    {
                        // fill gives the background first. A val attribute with a pattern colour
                        // then replaces it with a colour computed from the pattern.
                        rtfgrp[gl].TextBkColor = GetXmlHexColor(rtf, val, tc.CLR_WHITE);
                        rtfgrp[gl].CharMask |= 16;
                        usercolor = true;
                    }

                    if (XmlAttrib(rtf, "val", out val))
                    {
                        // "pct-" must be tested before "pct". "pct-25" also starts with "pct", and
                        // Substring(3) would give "-25".
                        if (strcmpi(val, "clear") == 0)
                            patt = 0;
                        else if (strcmpi(val, "solid") == 0)
                            patt = MAX_RTF_GROUPS;
                        else if (val.IndexOf("pct-") == 0)
                            patt = ToInt(val.Substring(4)) * 100;
                        else if (val.IndexOf("pct") == 0)
                            patt = ToInt(val.Substring(3)) * 100;

                        if (XmlAttrib(rtf, "color", out val)
                            && val != "auto")
                        {
                            // The colour value holds red in the low byte, then green, then blue.
                            int rgb = ToColorRef(GetXmlHexColor(rtf, val, tc.CLR_WHITE));
                            int r = rgb & 0xff;
                            int g = (rgb >> 8) & 0xff;
                            int b = (rgb >> 16) & 0xff;

                            // Each channel is scaled by patt over MAX_RTF_GROUPS. patt equal to
                            // MAX_RTF_GROUPS keeps the colour, and patt 0 gives 0 in every
                            // channel.
                            r = MulDiv(r, patt, MAX_RTF_GROUPS);
                            g = MulDiv(g, patt, MAX_RTF_GROUPS);
                            b = MulDiv(b, patt, MAX_RTF_GROUPS);

                            rgb = (b << 16) | (g << 8) | r;
                            rtfgrp[gl].TextBkColor = ToColor(rgb);
                            usercolor = true;
                        }

                        if (!usercolor)
                        {
                            // With no fill and no usable pattern colour, the background is a grey that gets
                            // lighter as the density falls. patt 0 gives white (0xff in each
                            // channel). patt equal to MAX_RTF_GROUPS gives black.
                            clr = MulDiv(0xff, MAX_RTF_GROUPS - patt, MAX_RTF_GROUPS);
                            rtfgrp[gl].TextBkColor = ToColor((clr << 16) | (clr << 8) | clr);
                        }

                        // Whenever val is present the background counts as specified, even when
                        // only the default grey was computed.
                        rtfgrp[gl].CharMask |= 16;
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "w:color"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    // val wins over themeColor, which is read only when val is absent.
                    rtfgrp[gl].TextColor = GetXmlHexColor(rtf, val, tc.CLR_AUTO);
                    rtfgrp[gl].CharMask |= 8;
                }
                else if (XmlAttrib(rtf, "themeColor", out val))
                {
                    // A negative index, or a theme colour that equals CLR_AUTO, leaves TextColor
                    // and its mask unchanged.
                    i = GetXmlThemeColorIdx(rtf, val);
                    if (i >= 0 && !IsSameColor(e.ThemeColor[i], tc.CLR_AUTO))
                    {
                        rtfgrp[gl].TextColor = e.ThemeColor[i];
                        rtfgrp[gl].CharMask |= 8;
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "w:position"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    // Scaled by ten. For example, val 6 gives offset 60 and val -4 gives -40.
                    rtfgrp[gl].offset = ToInt(val) * 10;
                    rtfgrp[gl].CharMask |= 32;
                }
            }
            else if (XmlCmp(ele, EleLen, "w:w"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    int stretch = ToInt(val);
                    // Only widths from 1 to 600 are accepted, and they are stored relative to 100.
                    // For example, 150 gives CharScaleX 50, 100 gives 0 and 50 gives -50.
                    // Out-of-range values leave the mask unset.
                    if (stretch >= 1 && stretch <= 600)
                    {
                        rtfgrp[gl].CharScaleX = ToInt(val) - 100;
                        rtfgrp[gl].CharMask |= 512;
                    }
                }
            }
            else if (XmlCmp(ele, EleLen, "w:bdr"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    // Any border type other than none or nil sets style bit 8192 with a fixed
                    // width of 20. none and nil only mark StyleMask.
                    if (strcmpi(val, "none") != 0
                        && strcmpi(val, "nil") != 0)
                    {
                        rtfgrp[gl].style |= 8192;
                        rtfgrp[gl].CharBorderWidth = 20;
                    }
                    rtfgrp[gl].StyleMask |= 8192;
                }
            }
            else if (XmlCmp(ele, EleLen, "w:vertAlign"))
            {
                if (XmlAttrib(rtf, "val", out val))
                {
                    // The mask 48 covers both bits 16 and 32. Any value other than superscript or
                    // subscript clears both.
                    if (strcmpi(val, "superscript") == 0)
                        rtfgrp[gl].style |= 16;
                    else if (strcmpi(val, "subscript") == 0)
                        rtfgrp[gl].style |= 32;
                    else
                        tc.ResetUintFlag(ref rtfgrp[gl].style, 48);
                    rtfgrp[gl].StyleMask |= 48;
                }
            }
            else if (XmlCmp(ele, EleLen, "wx:SSCharAux"))
            {
                // CharMask bit 64 is set even without val.
                if (XmlAttrib(rtf, "val", out val))
                    rtfgrp[gl].AuxId = ToInt(val);
                rtfgrp[gl].CharMask |= 64;
            }
            else if (XmlCmp(ele, EleLen, "w:rtl"))
            {
                // The off case sets the same values InitXmlRunProps uses as the reset state.
                if (XmlAttribVal(rtf))
                {
                    rtfgrp[gl].rtlch = true;
                    rtfgrp[gl].CharFlow = 2;
                }
                else
                {
                    rtfgrp[gl].rtlch = false;
                    rtfgrp[gl].CharFlow = 1;
                }
                rtfgrp[gl].CharMask |= 256;
            }
            else if (XmlCmp(ele, EleLen, "w:rPrChange"))
            {
                if (begin)
                {
                    // Reviewer id and time default to 0 and a fresh ClsDateTime when author or
                    // date is missing. They are stored on the group that holds the change, before
                    // the push.
                    int rev = 0;
                    tc.ClsDateTime time = new tc.ClsDateTime();
                    if (XmlAttrib(rtf, "author", out val))
                        rev = GetXmlReviewerId(rtf, val);
                    if (XmlAttrib(rtf, "date", out val))
                        time = GetXmlReviewTime(rtf, val);

                    rtfgrp[gl].FmtRev = rev;
                    rtfgrp[gl].FmtTime = time;

                    rtfgrp[gl].FontChanged = true;

                    // Pushes a copy of the current group so the original formatting described
                    // inside w:rPrChange is built apart from the current one. If the stack is
                    // full, gl is not moved and the steps below work on the current group itself.
                    if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
                    {
                        rtf.GroupLevel++;
                        rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
                        gl = rtf.GroupLevel;
                    }

                    // gflags2 bit 512 stops the closing w:rPr inside the change from clearing
                    // XmgFlags bit 4.
                    rtfgrp[gl].gflags2 |= 512;

                    // Resets the pushed group to document defaults, then style 0, then default
                    // text direction, before the nested run properties are applied.
                    InitGroupFromDocDefault(rtf);
                    InitGroupFromStyle(rtf, 0, 2, true);
                    InitXmlRunProps(rtf);
                }
                else
                {
                    // The parent's FmtOrigFont gets the font id built from the nested group, and
                    // the scratch group is popped. At level 0 nothing is recorded.
                    if (rtf.GroupLevel > 0)
                    {
                        rtf.group[gl - 1].FmtOrigFont = GetRtfFontId(rtf, ref rtf.group[gl]);
                        rtf.GroupLevel--;
                    }
                    gl = rtf.GroupLevel;
                }
            }
            else if (XmlCmp(ele, EleLen, "w:cs")
                     || XmlCmp(ele, EleLen, "w:lang"))
            {
                // w:cs matches this case but changes nothing. Only w:lang is handled.
                if (XmlCmp(ele, EleLen, "w:lang"))
                {
                    if (XmlAttrib(rtf, "val", out val))
                    {
                        // Only es-ES, ru-RU and ar-SA map to a language value. Any other tag, or a
                        // missing val, stores 0, yet the lang mask is set in every case.
                        if (strcmpi(val, "es-ES") == 0)
                            rtf.group[gl].lang = LANG_es_ES;
                        else if (strcmpi(val, "ru-RU") == 0)
                            rtf.group[gl].lang = LANG_ru_RU;
                        else if (strcmpi(val, "ar-SA") == 0)
                            rtf.group[gl].lang = LANG_ar_SA;
                        else
                            rtf.group[gl].lang = 0;
                    }
                    else
                        rtf.group[gl].lang = 0;
                    rtfgrp[gl].CharMask |= 8192;
                    // Same rule as at the end of SetXmlGroupFontProps: an es-ES group with CharSet
                    // above 2 drops back to CharSet 0.
                    if (rtf.group[gl].CharSet > 2)
                        if (rtf.group[gl].lang == LANG_es_ES)
                            rtf.group[gl].CharSet = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves character set and family for each of the current group's four typeface slots.
        /// Each slot is a separate case-insensitive linear search of the RTF font table that stops
        /// at the first match, so the same font listed twice resolves to the earlier entry. Always
        /// returns true.
        /// </summary>
        internal bool SetXmlGroupFontProps(tc.ClsRtf rtf)
        {
            tc.StrRtfGroup[] grp = rtf.group;
            int gl = rtf.GroupLevel;
            int i;

            for (i = 0; i < rtf.TotalRtfFonts; i++)
            {
                if (strcmpi(grp[gl].TypeFace, rtf.font[i].name) == 0)
                {
                    grp[gl].CharSet = rtf.font[i].CharSet;
                    grp[gl].FontFamily = rtf.font[i].family;
                    break;
                }
            }
            // i equals TotalRtfFonts only when the search found nothing. Only Wingdings and
            // Monotype Sorts get a fallback character set, 2. Other unknown names keep the slot's
            // previous CharSet and FontFamily.
            if (i == rtf.TotalRtfFonts)
            {
                if (strcmpi(grp[gl].TypeFace, "Wingdings") == 0)
                    rtf.group[gl].CharSet = 2;
                if (strcmpi(grp[gl].TypeFace, "Monotype Sorts") == 0)
                    rtf.group[gl].CharSet = 2;
            }

            for (i = 0; i < rtf.TotalRtfFonts; i++)
            {
                if (strcmpi(grp[gl].TypeFaceDB, rtf.font[i].name) == 0)
                {
                    grp[gl].CharSetDB = rtf.font[i].CharSet;
                    grp[gl].FontFamilyDB = rtf.font[i].family;
                    break;
                }
            }
            if (i == rtf.TotalRtfFonts)
            {
                if (strcmpi(grp[gl].TypeFaceDB, "Wingdings") == 0)
                    rtf.group[gl].CharSetDB = 2;
                if (strcmpi(grp[gl].TypeFaceDB, "Monotype Sorts") == 0)
                    rtf.group[gl].CharSetDB = 2;
            }

            for (i = 0; i < rtf.TotalRtfFonts; i++)
            {
                if (strcmpi(grp[gl].TypeFaceHi, rtf.font[i].name) == 0)
                {
                    grp[gl].CharSetHi = rtf.font[i].CharSet;
                    grp[gl].FontFamilyHi = rtf.font[i].family;
                    break;
                }
            }
            if (i == rtf.TotalRtfFonts)
            {
                if (strcmpi(grp[gl].TypeFaceHi, "Wingdings") == 0)
                    rtf.group[gl].CharSetHi = 2;
                if (strcmpi(grp[gl].TypeFaceHi, "Monotype Sorts") == 0)
                    rtf.group[gl].CharSetHi = 2;
            }

            for (i = 0; i < rtf.TotalRtfFonts; i++)
            {
                if (strcmpi(grp[gl].TypeFaceCs, rtf.font[i].name) == 0)
                {
                    grp[gl].CharSetCs = rtf.font[i].CharSet;
                    grp[gl].FontFamilyCs = rtf.font[i].family;
                    break;
                }
            }
            if (i == rtf.TotalRtfFonts)
            {
                if (strcmpi(grp[gl].TypeFaceCs, "Wingdings") == 0)
                    rtf.group[gl].CharSetCs = 2;
                if (strcmpi(grp[gl].TypeFaceCs, "Monotype Sorts") == 0)
                    rtf.group[gl].CharSetCs = 2;
            }

            // Applied after all four lookups, so a font-table CharSet above 2 on an es-ES group is
            // replaced with 0.
            if (rtf.group[gl].CharSet > 2)
                if (rtf.group[gl].lang == LANG_es_ES)
                    rtf.group[gl].CharSet = 0;

            return true;
        }

        /// <summary>
        /// Resets text direction on the current group to left-to-right (rtlch false, CharFlow 1).
        /// Called after a w:rPrChange push so the nested group starts from this state.
        /// </summary>
        internal bool InitXmlRunProps(tc.ClsRtf rtf)
        {
            tc.StrRtfGroup[] grp = rtf.group;
            int gl = rtf.GroupLevel;

            grp[gl].rtlch = false;
            grp[gl].CharFlow = 1;

            return true;
        }

        /// <summary>
        /// Copies document-default formatting from the group at DocDefaultGroup into the current
        /// group. Of the four typeface slots, only TypeFace is copied. Always returns true.
        /// </summary>
        internal bool InitGroupFromDocDefault(tc.ClsRtf rtf)
        {
            tc.StrRtfGroup[] grp = rtf.group;
            int gl = rtf.GroupLevel;
            int docgl = rtf.DocDefaultGroup;
            int INVALIDMASK = FNOTENONE;

            // With no document-default group, only SpaceAfter is touched, and only when
            // DocxCompLevel is at least 14. Everything else on the group stays as it was.
            if (docgl < 0)
            {
                if (e.DocxCompLevel >= 14)
                {
                    grp[gl].SpaceAfter = 160;
                }
                return true;
            }

            grp[gl].TypeFace = grp[docgl].TypeFace;
            grp[gl].PointSize2 = grp[docgl].PointSize2;

            // Only the bits in INVALIDMASK are cleared before the default style is OR-ed in. Other
            // style bits already on the group stay set.
            tc.ResetUintFlag(ref grp[gl].style, INVALIDMASK);
            grp[gl].style |= grp[docgl].style;
            grp[gl].TextColor = grp[docgl].TextColor;
            grp[gl].TextBkColor = grp[docgl].TextBkColor;
            grp[gl].SpaceBefore = grp[docgl].SpaceBefore;
            grp[gl].SpaceAfter = grp[docgl].SpaceAfter;

            // Overrides the copied SpaceAfter with 160 when DefaultParaMask bit 4194304 is clear
            // and DocxCompLevel is at least 16.
            if (False(rtf.DefaultParaMask & 4194304)
                && e.DocxCompLevel >= 16)
                grp[gl].SpaceAfter = 160;

            grp[gl].SpaceBetween = grp[docgl].SpaceBetween;

            tc.ResetUintFlag(ref grp[gl].flags, 4);
            if (True(grp[docgl].flags & 4))
                grp[gl].flags |= 4;

            grp[gl].LineSpacing = grp[docgl].LineSpacing;

            // ParaMask bit 4096 is set only when some spacing value is non-zero or flags bit 4 is
            // set. With all of them 0 the mask is left as it was.
            if (grp[gl].SpaceBefore != 0 || grp[gl].SpaceAfter != 0
                || grp[gl].SpaceBetween != 0 || grp[gl].LineSpacing != 0
                || True(grp[gl].flags & 4))
                grp[gl].ParaMask |= 4096;

            return true;
        }
    }
}
