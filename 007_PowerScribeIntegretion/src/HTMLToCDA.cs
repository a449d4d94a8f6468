/*
 * Converts an XHTML report fragment into CDA narrative markup and appends it to a caller's
 * StringBuilder. BuildCDAFromHtml wraps the text in an XmlReader and hands it to Transform, which
 * walks the nodes in one pass. In that pass b, i and u set style flags, table tags are copied
 * through, ul and ol open list elements, li, p and div open and close items and paragraphs, and
 * each non-blank text node becomes a styled content element. List state is kept per nesting level
 * in fixed arrays indexed by mLevel, while one paragraph flag is shared by all levels. When a
 * hyphenated namespace prefix is undeclared, it is stripped from the text and the whole conversion
 * is retried on a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using UILib;

namespace PowerScribeIntegretion
{
    /// <summary>
    /// Style, paragraph and list state live in instance fields and are not reset by
    /// BuildCDAFromHtml or Transform, so an instance carries state from one conversion into the
    /// next.
    /// </summary>
    public class HTMLToCDA
    {
        /// <summary>
        /// Shared by all instances; it records each distinct stripped prefix once, so the console
        /// message is printed only the first time that prefix is seen.
        /// </summary>
        private static List<string> mInvalidPrefixs = new List<string>();
        /// <summary>
        /// Serialises appends to errlog.log across instances and threads.
        /// </summary>
        private static object mErrorLock = new object();

        /// <summary>
        /// Booleans, not counters: a closing tag clears the flag even when the same tag is still
        /// open further out.
        /// </summary>
        private bool mBold;
        private bool mItalic;
        private bool mUnderline;

        /// <summary>
        /// Per-level list state indexed by mLevel. Index 0 stands for being outside any list, so
        /// usable nesting runs from 1 to 21.
        /// </summary>
        private bool[] blnInOL = new bool[22];
        private bool[] blnInUL = new bool[22];
        private bool[] blnInLI = new bool[22];
        private int[] mListCount = new int[22];
        private string[] mListType = new string[22];

        /// <summary>
        /// True while a &lt;paragraph&gt; element is open in ret and still needs its closing tag.
        /// </summary>
        private bool mParagraph;
        /// <summary>
        /// Current list nesting depth. Each ul or ol start adds one, and each end takes one away.
        /// </summary>
        private int mLevel;

        /// <summary>
        /// Appends to ret rather than replacing it, so output from earlier calls stays in front.
        /// reportText must parse as XML.
        /// </summary>
        public void BuildCDAFromHtml(string accession, StringBuilder ret, string reportText)
        {
            // Marks where this call's output begins, so a retry can truncate back to it.
            int retStart = ret.Length;
            try
            {
                using (var inputreader = new StringReader(reportText))
                {
                    var xmlsettings = new XmlReaderSettings();
                    // A DOCTYPE in the report is skipped instead of raising an error.
                    xmlsettings.DtdProcessing = DtdProcessing.Ignore;

                    using (var xml = XmlReader.Create(inputreader, xmlsettings))
                    {
                        Transform(accession, ret, xml);
                    }
                }
            }
            catch (XmlException e)
            {
                // Matches messages shaped like "'my-ns' is an undeclared prefix..." and takes the
                // quoted name, here "my-ns", as the prefix.
                if (e.Message.Contains("is an undeclared prefix") && e.Message.StartsWith("'") && e.Message.LastIndexOf("'") > 0)
                {
                    // automatically remap undeclared prefixes as the first appearance asserts the desired prefix
                    string strPrefix = e.Message.Substring(1, e.Message.IndexOf("'", 1) - 1);
                    // A prefix with no hyphen gets no retry and is not rethrown, so the call
                    // returns with whatever ret held when parsing stopped.
                    if (strPrefix.Contains("-"))
                    {
                        lock (mInvalidPrefixs)
                        {
                            if (!mInvalidPrefixs.Contains(strPrefix))
                            {
                                mInvalidPrefixs.Add(strPrefix);
                                Console.WriteLine("Auto fixed invalid prefix: " + strPrefix);
                            }
                        }
                        // Removes the prefix from attributes that follow a quote and a space: for
                        // example, "\" my-ns:attr=" becomes "\" attr=".
                        reportText = reportText.Replace("\" " + strPrefix + ":", "\" ");
                        reportText = reportText.Replace("<" + strPrefix + ":", "");
                        // Each retry removes one prefix, so recursion depth grows with the number
                        // of distinct bad prefixes. The retry starts over: the output of the failed
                        // pass is dropped and a fresh instance holds no state from it.
                        ret.Length = retStart;
                        new HTMLToCDA().BuildCDAFromHtml(accession, ret, reportText);
                    }
                }
                else
                {
                    // Rethrows the inner exception when there is one, else the original, keeping
                    // its stack trace.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                }
            }
        }
        private void Transform(string accession, StringBuilder ret, XmlReader xml)
        {
            // Set by a div with a start attribute that directly follows a closed list. The next ol
            // then reopens that list, and its end tag writes one extra </list>.
            bool blnDivRecoveryStart = false;
            while (xml.Read())
            {
                bool blnItemEnd = false;
                if (xml.Name.ToLower().Equals("b"))
                {
                    this.mBold = xml.IsStartElement();
                }
                if (xml.Name.ToLower().Equals("i"))
                {
                    this.mItalic = xml.IsStartElement();
                }
                if (xml.Name.ToLower().Equals("u"))
                {
                    this.mUnderline = xml.IsStartElement();
                }
                // Table tags are echoed with the source casing of their name. Any open paragraph
                // is closed first so that it does not span table markup.
                if (xml.Name.ToLower().Equals("table")
                    || xml.Name.ToLower().Equals("td")
                    || xml.Name.ToLower().Equals("tr")
                    || xml.Name.ToLower().Equals("tbody")
                    || xml.Name.ToLower().Equals("tfoot")
                    || xml.Name.ToLower().Equals("th")
                    )
                {
                    if (this.mParagraph)
                    {
                        ret.Append("</paragraph>");
                    }
                    ret.Append("<");
                    if (!(xml.IsStartElement()))
                        ret.Append("/");
                    ret.Append(xml.Name);
                    ret.Append(">");
                    this.mParagraph = false;
                }
                if (xml.Name.ToLower().Equals("ul"))
                {
                    if (xml.IsStartElement())
                    {
                        // Enters a new nesting level and clears whatever flags a previous list
                        // left at that index.
                        this.mLevel += 1;
                        this.blnInOL[this.mLevel] = false;
                        this.blnInUL[this.mLevel] = false;
                        this.blnInLI[this.mLevel] = false;
                        if (this.mParagraph)
                        {
                            ret.Append("</paragraph>");
                        }
                        this.mParagraph = false;
                        ret.Append("<list listType=\"unordered\">");
                        this.blnInUL[this.mLevel] = true;
                    }
                    else
                    {
                        if (this.mParagraph)
                        {
                            ret.Append("</paragraph>");
                        }
                        this.mParagraph = false;
                        ret.Append("</list>");
                        this.mLevel -= 1;
                    }
                }
                if (xml.Name.ToLower().Equals("ol"))
                {
                    if (xml.IsStartElement())
                    {
                        // weird scenario whereby content which has been entered as a list is already wrapped in a list
                        // in that scenario we havcve an opening list tag that has no change and nesting inside it
                        // want to fix that problem
                        if (blnDivRecoveryStart && ret.ToString().EndsWith("</list>"))
                        {
                            ret.Remove(ret.Length - 7, 7);
                            mLevel++;
                        }

                        this.mLevel += 1;
                        if (this.mParagraph)
                        {
                            ret.Append("</paragraph>");
                        }
                        this.mParagraph = false;
                        // A missing type attribute gives null here. That is defaulted to "1"
                        // further down, and any type other than "1" or "a" throws after the list
                        // has been opened.
                        this.mListType[this.mLevel] = xml["type"]; // we can only support "1" and "a" at this stage! how sad!!!!
                        string strStart = xml["start"];
                        string listType = "Arabic";
                        if (this.mListType[this.mLevel] == "a")
                        {
                            listType = "LittleAlpha";
                        }
                        int blnStart = 0;
                        // A start other than 1 right after a closed list continues that list: its
                        // "</list>" is cut and no new list tag is written, though the level still
                        // goes up.
                        if (strStart != null && strStart.Length > 0 && strStart != "1" && ret.ToString().EndsWith("</list>"))
                        {
                            // word version of referral notes prevents start = anything other than 1
                            // so we terminate the existing list and insert items into the list
                            ret.Remove(ret.Length - 7, 7);
                        }
                        else if (strStart != null && strStart.Length > 0 && strStart != "1" && Int32.TryParse(strStart, out blnStart))
                        {
                            string ctext = ret.ToString();
                            // Looks for a hand-numbered line one below start. For start="3" that
                            // is "<paragraph><content>2.</content><content>&#160;&#160;&#160;",
                            // and it turns that line into the first item of a new list.
                            string nStart = "<paragraph><content>" + (blnStart - 1).ToString() + ".</content><content>&#160;&#160;&#160;";

                            int nStartIndex = ctext.LastIndexOf(nStart);
                            int thisList = ctext.LastIndexOf("<list>");
                            // The match must come after the last literal "<list>" and must not be
                            // at offset 0.
                            if (nStartIndex > 0 && thisList < nStartIndex)
                            {
                                ret.Remove(nStartIndex, nStart.Length);
                                ret.Insert(nStartIndex, string.Format("<list styleCode='{0}' listType=\"ordered\"><item><paragraph><content>", listType));
                                ret.Append("</item>");
                            }
                            else
                            {
                                // A start that does not parse as an integer never reaches this
                                // branch and falls through to a plain list instead.
                                Console.WriteLine(string.Format("Accession: {0} - Unordred list for which we are unable to properly handle the start=n attribute", accession));
                                lock (mErrorLock)
                                {
                                    File.AppendAllText("errlog.log", string.Format("Accession: {0} - Unordred list for which we are unable to properly handle the start=n attribute" + Environment.NewLine, accession));
                                }
                                ret.Append(string.Format("<list styleCode='{0}' listType=\"ordered\">", listType));
                                // Pads with empty items so the next li lands at position start.
                                // For start="4", three empty items are written first.
                                for (int i = 1; i < blnStart; i++)
                                {
                                    ret.Append("<item></item>");
                                }
                            }
                        }
                        else
                        {
                            ret.Append(string.Format("<list styleCode='{0}' listType=\"ordered\">", listType));
                        }
                        this.blnInOL[this.mLevel] = false;
                        this.blnInUL[this.mLevel] = false;
                        this.blnInLI[this.mLevel] = false;
                        this.blnInOL[this.mLevel] = true;
                        if (this.mListType[this.mLevel] == null)
                        {
                            this.mListType[this.mLevel] = "1";
                        }
                        // This exception is not an XmlException, so it escapes BuildCDAFromHtml
                        // without any retry.
                        if (this.mListType[this.mLevel] != "1" && this.mListType[this.mLevel] != "a")
                        {
                            throw new Exception("We don't handle OL lists of type=" + this.mListType[this.mLevel]);
                        }
                        this.mListCount[this.mLevel] = 1;
                    }
                    else
                    {
                        if (this.mParagraph)
                        {
                            ret.Append("</paragraph>");
                        }
                        this.mParagraph = false;
                        ret.Append("</list>");

                        // Closes the list that was reopened by the div recovery, and clears the
                        // flag so only one extra </list> is written.
                        if (blnDivRecoveryStart)
                        {
                            ret.Append("</list>");
                            blnDivRecoveryStart = false;
                        }
                        this.mLevel -= 1;
                    }
                }
                if (xml.Name.ToLower().Equals("li"))
                {
                    if (xml.IsStartElement())
                    {
                        // An item still marked open at this level makes blnItemEnd true, so its
                        // </item> is written before the new <item>.
                        if (this.blnInLI[this.mLevel])
                        {
                            blnItemEnd = true;
                        }
                        this.blnInLI[this.mLevel] = true;
                    }
                    else
                    {
                        if (this.blnInLI[this.mLevel])
                        {
                            this.blnInLI[this.mLevel] = false;
                        }
                        else
                        {
                            // Skips the rest of this node, so an end tag with no open item at this
                            // level adds no </item>.
                            continue; // we can get onto a list item which is generated by returning to parent but doesn't need appending
                        }
                    }
                }
                if (xml.Name.ToLower().Equals("div"))
                {
                    // weird scenario whereby content which has been entered as a list is already wrapped in a list
                    // in that scenario we havcve an opening list tag that has no change and nesting inside it
                    // want to fix that problem
                    string strStart = xml["start"];
                    // Only checks the output so far. The actual reopening happens when the next ol
                    // starts.
                    if (strStart != null && strStart.Length > 0 && ret.ToString().EndsWith("</list>"))
                    {
                        blnDivRecoveryStart = true;
                    }
                }
                // Element nodes have an empty Value, so only text with non-whitespace characters
                // gets past the checks that use this length.
                int nValueLength = xml.Value.Trim().Length;
                if (xml.Name.ToLower().Equals("p") || xml.Name.ToLower().Equals("div") || xml.Name.ToLower().Equals("li"))
                {
                    if (xml.IsStartElement())
                    {
                        if (this.mParagraph)
                        {
                            ret.Append("</paragraph>");
                        }
                        this.mParagraph = false;
                    }
                    if (xml.IsStartElement() && xml.Name.ToLower().Equals("li"))
                    {
                        if (blnItemEnd)
                        {
                            ret.Append("</item>");
                        }
                        ret.Append("<item>");
                    }
                    if (xml.IsStartElement() && nValueLength > 0)
                    {
                        ret.Append("<paragraph>");
                        this.mParagraph = true;
                    }
                    else if (this.mParagraph && !(xml.IsStartElement()))
                    {
                        ret.Append("</paragraph>");
                        this.mParagraph = false;
                    }
                    if (!(xml.IsStartElement()) && xml.Name.ToLower().Equals("li"))
                    {
                        ret.Append("</item>");
                    }
                }
                if (nValueLength > 0)
                {
                    // Paragraphs open lazily: the first non-blank text after a block boundary
                    // opens one, and later text nodes join it.
                    if ((this.mParagraph == false))
                    {
                        ret.Append("<paragraph>");
                        this.mParagraph = true;
                    }
                    ret.Append("<content");
                    // Bold, italic and underline flags become the content's styleCode attribute.
                    this.AddStyle(ret);
                    ret.Append(">");

                    // XmlReader has already resolved XML entities; this also resolves HTML ones
                    // such as &eacute;.
                    string content = System.Web.HttpUtility.HtmlDecode(xml.Value);

                    // A node whose whole decoded text is "&nbsp;" becomes two plain spaces.
                    if (content == "&nbsp;")
                    {
                        ret.Append("  ");
                    }
                    else
                    {
                        // Replaces &amp; first, so text reading "&amp;nbsp;" becomes "&nbsp;" and
                        // then "&#160;".
                        string rep = content.Replace("&amp;", "&").Replace("&nbsp;", "&#160;");
                        // Escaped before the loop below, so the loop sees &lt; and &gt; as known
                        // entities and leaves them alone.
                        rep = rep.Replace("<", "&lt;").Replace(">", "&gt;");
                        // Escapes any & that does not begin a known entity or numeric reference.
                        // For example, "A & B" becomes "A &amp; B", while "&#160;" is left as is.
                        // The inserted "amp;" text does not match again.
                        for (int i = 0; i < rep.Length; i++)
                        {
                            if (rep[i] == '&')
                            {
                                string frag = rep.Substring(i);
                                if (!frag.StartsWith("&lt;") && !frag.StartsWith("&gt;") && !frag.StartsWith("&apos;") && !frag.StartsWith("&quot;") && !frag.StartsWith("&amp;") && !frag.StartsWith("&#"))
                                {
                                    string regs = "";
                                    if (i > 0)
                                    {
                                        regs = rep.Substring(0, i);
                                    }
                                    rep = regs + "&amp;" + rep.Substring(i + 1);
                                }
                            }
                        }
                        // Ordered-list text gets no visible number here, because numbering comes
                        // from the list element. Unordered-list text gets a "- " prefix instead.
                        if (Flagged(blnInLI) && Flagged(blnInOL))
                        {
                            mListCount[mLevel]++;
                        }
                        if (Flagged(blnInLI) && Flagged(blnInUL))
                        {
                            ret.Append("- ");
                            mListCount[mLevel]++;
                        }
                        ret.Append(rep);
                    }

                    ret.Append("</content>");

                }
            }
            // Closes a paragraph left open after the last node is read.
            if (this.mParagraph)
            {
                ret.Append("</paragraph>");
            }
        }

        /// <summary>
        /// At level 0, outside any list, returns false for every array, whatever index 0 holds.
        /// </summary>
        bool Flagged(bool[] blnList)
        {
            if (mLevel < 1)
            {
                return false;
            }
            return blnList[mLevel];
        }

        /// <summary>
        /// Writes nothing when no style is set. Otherwise the names go in a fixed order: bold and
        /// italic give " styleCode='bold,italic'", and all three give "bold,underline,italic".
        /// </summary>
        void AddStyle(StringBuilder ret)
        {
            if (!(this.mItalic || this.mUnderline || this.mBold))
                return;

            ret.Append(" styleCode='");

            if (this.mItalic && this.mBold && this.mUnderline)
                ret.Append("bold,underline,italic");
            else if (this.mBold && this.mItalic)
                ret.Append("bold,italic");
            else if (this.mBold && this.mUnderline)
                ret.Append("bold,underline");
            else if (this.mItalic && this.mUnderline)
                ret.Append("underline,italic");
            else if (this.mItalic)
                ret.Append("italic");
            else if (this.mBold)
                ret.Append("bold");
            else if (this.mUnderline)
                ret.Append("underline");

            ret.Append("'");
        }
    }
}
