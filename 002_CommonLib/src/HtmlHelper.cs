/*
 * Converts HTML to plain text and wraps outgoing e-mail bodies. HtmlToPlainText parses the markup
 * with HtmlAgilityPack and walks the tree depth-first: ConvertTo and ConvertContentTo call each
 * other, so nodes are visited in document order and written straight into one TextWriter. Block
 * elements and br write a CRLF before their children, and table cells are split by tabs through
 * the static mNewRow flag, which all conversions share. HtmlBodyInsert works on its own and edits
 * its three ref arguments in place.
 */
using HtmlAgilityPack;
using Localization;
using System;
using System.IO;
using System.Linq;

namespace CommonLib
{
    public class HtmlHelper
    {
        /// <summary>
        /// The tr case sets this flag and the first td after it clears it, so only the later cells
        /// in a row get a leading tab. Nothing resets it between calls, so its value carries over
        /// from one conversion to the next.
        /// </summary>
        static bool mNewRow = true;

        /// <summary>
        ///     Tries to convert the given string into a plain text. 
        /// </summary>
        /// <returns>The result string (may contain some white spaces if conversion failed).</returns>
        public static string HtmlToPlainText(string aHtmlString)
        {
            // The whole string is parsed once, and its DocumentNode is the root where the
            // recursive walk starts.
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(aHtmlString);
            using (var sw = new StringWriter())
            {
                ConvertTo(doc.DocumentNode, sw);
                sw.Flush();
                return sw.ToString();
            }
        }




        /// <summary>
        /// Writes one node. Only the document and element cases recurse into children, so comments
        /// and other node types write nothing and their subtrees are skipped.
        /// </summary>
        public static void ConvertTo(HtmlNode node, TextWriter outText)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Document:
                    ConvertContentTo(node, outText);
                    break;

                case HtmlNodeType.Text:
                    // script and style must not be output
                    string parentName = node.ParentNode.Name;
                    if ((parentName == "script") || (parentName == "style"))
                        break;

                    // get text
                    string text = ((HtmlTextNode)node).Text;

                    // is it in fact a special closing node output as text?
                    if (HtmlNode.IsOverlappedClosingElement(text))
                        break;

                    // check the text is meaningful and not a bunch of whitespaces
                    if (text.Trim().Length > 0)
                    {
                        // Entities are decoded only after the whitespace check, so a text node
                        // holding just "&nbsp;" is still written out as a space.
                        outText.Write(HtmlEntity.DeEntitize(text));
                    }
                    break;

                // Each element writes its separator before its children, so "<p>a</p><p>b</p>"
                // becomes "\r\na\r\nb": the break comes before each block, not after it.
                case HtmlNodeType.Element:
                    switch (node.Name)
                    {
                        case "p":
                            // treat paragraphs as crlf
                            outText.Write("\r\n");
                            break;

                        case "section":
                            outText.Write("\r\n");
                            break;
                        case "article":
                            outText.Write("\r\n");
                            break;
                        case "aside":
                            outText.Write("\r\n");
                            break;
                        case "h1":
                            outText.Write("\r\n");
                            break;
                        case "h2":
                            outText.Write("\r\n");
                            break;
                        case "h3":
                            outText.Write("\r\n");
                            break;
                        case "header":
                            outText.Write("\r\n");
                            break;
                        case "footer":
                            outText.Write("\r\n");
                            break;
                        case "address":
                            outText.Write("\r\n");
                            break;
                        case "main":
                            outText.Write("\r\n");
                            break;
                        case "div":
                            outText.Write("\r\n");
                            break;
                        case "br":
                            outText.Write("\r\n");
                            break;

                        case "body":
                            outText.Write("\r\n");
                            break;

                        // Starting a row writes a line break and sets the flag again, so the row's
                        // first cell is written without a tab.
                        case "tr":
                            outText.Write("\r\n");
                            mNewRow = true;
                            break;
                        // For "<tr><td>a</td><td>b</td></tr>" the output is "\r\na\tb": the first
                        // td only clears the flag and the second writes the tab. A th cell has no
                        // case here and gets no separator.
                        case "td":
                            if (mNewRow) //if first cell of the row:
                                mNewRow = false; //do not load tab
                            else
                                outText.Write("\t"); //do load tab
                            break;
                    }

                    // Elements with no case in the switch, such as span or html, still reach this
                    // point, so their text is kept but gets no separator.
                    if (node.HasChildNodes)
                    {
                        ConvertContentTo(node, outText);
                    }
                    break;
            }
        }

        private static void ConvertContentTo(HtmlNode node, TextWriter outText)
        {
            foreach (HtmlNode subnode in node.ChildNodes)
            {
                ConvertTo(subnode, outText);
            }
        }



    
    /// <summary>
    /// The caller's text message, recipient string and HTML message are replaced through the ref
    /// arguments. aTo is trimmed only when it ends in a semicolon.
    /// </summary>
    public static void HtmlBodyInsert(ref string aTo, ref string aHTMLMessage, ref string aTxtMessage)
    {
            string lMessage = aTxtMessage;
    
            // The footer is added only when no © is present, so a © the caller already wrote also
            // stops it. The year comes from the local clock at call time.
            if(!lMessage.Contains("©"))
            {
                lMessage = lMessage + "\r\n\r\n© " + DateTime.Now.Year.ToString() + ". " + Lang._Portal_AllRightsReserved + " " + Lang._Portal_Unauthorizedusestrictlyprohibited;
                aTxtMessage = lMessage;
            }

            // After trimming, only one trailing semicolon is removed: "a; b; " becomes "a; b", and
            // "a;;" keeps one.
            if (aTo.Trim().EndsWith(";"))
            {
                aTo = aTo.Trim();
                aTo = aTo.Substring(0, aTo.Length - 1);
            } 

            string lstrHTMLBody = "";
            // An empty HTML message is left unchanged, and no wrapping or resource handling takes
            // place.
            if(aHTMLMessage != "")
            {
                lstrHTMLBody = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";

                lstrHTMLBody += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\">";
                lstrHTMLBody += "</HEAD><BODY style=\"-webkit-text-size-adjust:none; font-family:VERDANA; font-size:0.80em;\">";
    
                lstrHTMLBody += aHTMLMessage;
    
                lstrHTMLBody += "</BODY></HTML>";
                 lstrHTMLBody += "\r\n";

                 // Each marker ###resourceNAME### is cut out of the body and added again after the
                 // closing HTML tag as the line "##resource NAME". For example, "x###resource logo
                 // ###y" gives the body "xy" and the trailer "##resource logo". The added lines
                 // start with only two #, so the search never matches them, and the loop ends when
                 // no marker is left.
                 string lstrResourceBegin = "###resource";
                 int pos = lstrHTMLBody.IndexOf(lstrResourceBegin);
                 while(pos > - 1)
                 {
                     string lstrResource = lstrHTMLBody.Substring(pos + lstrResourceBegin.Length);
                     // The name runs up to the next "###". A marker with no closing ### makes
                     // IndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
                     lstrResource = lstrResource.Substring(0, lstrResource.IndexOf("###"));

                     // Replace removes every copy of the same marker at once, so a resource used
                     // twice is listed only once.
                     lstrHTMLBody = lstrHTMLBody.Replace(lstrResourceBegin + lstrResource + "###", "");

                     lstrHTMLBody += "##resource " + lstrResource.Trim() + "\r\n";
                     pos = lstrHTMLBody.IndexOf(lstrResourceBegin);
                 }

                 aHTMLMessage = lstrHTMLBody;

             } 

            

        }


    }
}
