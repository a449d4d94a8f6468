/*
 * Static helpers for System.Xml and LINQ to XML. They round-trip objects through XmlSerializer
 * strings, build and read XmlDocument nodes and pretty-print documents. They strip characters and
 * character references that XML does not allow, tidy HTML text and remove namespaces.
 * ValidateAndClean deletes failing elements until a document validates. The only state the methods
 * share is the precompiled invalid-character regex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using CommonLib.Configuration;

namespace CommonLib
{
    public class XmlHelper
    {
        /// <summary>
        /// There are three alternatives: a low surrogate with no high surrogate before it; a high
        /// surrogate with no low surrogate after it; and single characters in the C0 control range
        /// except tab, LF and CR, DEL and the C1 range, and U+FEFF, U+FFFE and U+FFFF. Properly
        /// paired surrogates, which are characters above U+FFFF, are kept.
        /// </summary>
        private static Regex _invalidXMLChars = new Regex(
            @"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]" +
            @"|[\uD800-\uDBFF](?![\uDC00-\uDFFF])" +
            @"|[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]", RegexOptions.Compiled);

        /// <summary>
        /// Writes without an XML declaration; any failure, including a null argument, returns null
        /// instead of throwing.
        /// </summary>
        public static string Serialize(object aSerializable)
        {
            try
            {
                XmlWriterSettings wSettings = new XmlWriterSettings();
                wSettings.OmitXmlDeclaration = true;


                XmlSerializer xsSubmit = new XmlSerializer(aSerializable.GetType());
                StringBuilder wSB = new StringBuilder();
                xsSubmit.Serialize(XmlWriter.Create(wSB, wSettings), aSerializable);
                return wSB.ToString();
            }
            catch (Exception wEx)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike Serialize, parse and type errors propagate; the caller casts the result to aType.
        /// </summary>
        public static object Deserialize(Type aType, string aSerializableString)
        {
            XmlSerializer xsSubmit = new XmlSerializer(aType);
            return xsSubmit.Deserialize(new StringReader(aSerializableString));
        }

        public static void PruneEmptyChildren(XmlNode aNode)
        {
            XmlNode wChild;
            // Walks the children from last to first so removing one doesn't shift the indexes
            // still to visit. Recursing first makes pruning bottom-up: in
            // <a><b><c/></b><d>x</d></a>, c is removed, which leaves b empty so it goes too, and d
            // stays. An element with attributes but no children and no text is also removed,
            // because attributes aren't child nodes.
            for (int i = aNode.ChildNodes.Count - 1; i >= 0; i--)
            {
                wChild = aNode.ChildNodes[i];
                PruneEmptyChildren(wChild);
                if ((wChild.ChildNodes.Count == 0 && wChild.InnerText == "") ||
                        wChild.NodeType == XmlNodeType.Comment)
                { //prune empty leaf nodes and commments.
                    aNode.RemoveChild(wChild);
                }
            }
        }

        public static XmlAttribute AddAttribute(XmlNode aNode, string aAttributeName, string aAttributeValue)
        {
            XmlAttribute aRetVal = null;
            // An XmlDocument has no OwnerDocument, so the document itself creates the attribute.
            if (aNode is XmlDocument)
            {
                aRetVal = ((XmlDocument)aNode).CreateAttribute(aAttributeName);
            }
            else
            {
                aRetVal = aNode.OwnerDocument.CreateAttribute(aAttributeName);
            }

            aRetVal.Value = aAttributeValue;
            aNode.Attributes.Append(aRetVal);
            return aRetVal;
        }

        public static XmlNode AddChildElement(XmlNode aNode, string aElementName)
        {
            return AddChildElement(aNode, null, aElementName, null);
        }

        public static XmlNode AddChildElement(XmlNode aNode, string aPrefix, string aElementName, string aNamespaceURI)
        {
            XmlNode aRetVal = null;
            XmlDocument wOwnerDoc = null;
            if (aNode is XmlDocument)
            {
                wOwnerDoc = (XmlDocument)aNode;
            }
            else
            {
                wOwnerDoc = aNode.OwnerDocument;
            }

            // Without a prefix the element has no namespace and aNamespaceURI is ignored; a prefix
            // requires a namespace URI.
            if (aPrefix == null)
            {
                aRetVal = wOwnerDoc.CreateElement(aElementName);
            }
            else if (aNamespaceURI != null)
            {
                aRetVal = wOwnerDoc.CreateElement(aPrefix, aElementName, aNamespaceURI);
            }
            else
            {
                throw new ArgumentException("Prefix passed to AddChildElement without Namespace URI");
            }

            aNode.AppendChild(aRetVal);
            return aRetVal;
        }

        public static XmlNode AddChildElement(XmlNode aNode, string aElementName, string aElementContent)
        {
            return AddChildElement(aNode, aElementName, aElementContent, false);
        }

        /// <summary>
        /// aNode must sit inside a document, because its OwnerDocument creates the element.
        /// InnerXml parses aElementContent as markup and throws if it isn't well formed; InnerText
        /// stores it as text, which is escaped on output.
        /// </summary>
        public static XmlNode AddChildElement(XmlNode aNode, string aElementName, string aElementContent, bool aContentIsXml)
        {
            XmlNode aRetVal = aNode.OwnerDocument.CreateElement(aElementName);
            if (aContentIsXml)
            {
                aRetVal.InnerXml = aElementContent;
            }
            else
            {
                aRetVal.InnerText = aElementContent;
            }

            aNode.AppendChild(aRetVal);
            return aRetVal;
        }

        public static string GetAttributeValueOrDefault(XmlNode aNode, string aAttributeName, string aDefault)
        {
            string aRetVal = GetAttributeValueOrEmpty(aNode, aAttributeName);
            // An attribute that exists but is empty also yields aDefault.
            if (string.IsNullOrEmpty(aRetVal))
            {
                aRetVal = aDefault;
            }

            return aRetVal;
        }

        public static string GetAttributeValueOrEmpty(XmlNode aNode, string aAttributeName)
        {
            // A document is replaced by its first child, which is the root element only when no
            // declaration, comment or processing instruction comes before it; otherwise, because
            // that node has no attributes, "" is returned.
            if (aNode is XmlDocument)
            {
                aNode = aNode.FirstChild;
            }

            if (aNode != null && aNode.Attributes != null && aNode.Attributes[aAttributeName] != null)
            {
                return aNode.Attributes[aAttributeName].Value;
            }

            return "";
        }

        public static string GetSingleValueOrEmpty(XmlNode aNode, string aXPath, string aDefault = "")
        {
            // A document is replaced by its last child, normally the root element, and aXPath is
            // evaluated relative to that node. A document with no children returns "" rather than
            // aDefault; aDefault is returned only when nothing matches.
            if (aNode is XmlDocument)
            {
                aNode = aNode.LastChild;
            }

            if (aNode == null)
            {
                return string.Empty;
            }

            XmlNode wNode = aNode.SelectSingleNode(aXPath);
            if (wNode == null)
            {
                return aDefault;
            }

            return wNode.InnerText;
        }
        /// <summary>
        /// Follows the same rules with a namespace manager, which is needed when aXPath uses
        /// prefixes.
        /// </summary>
        public static string GetSingleValueOrEmpty(XmlNode aNode, string aXPath, XmlNamespaceManager aNamespaceManager, string aDefault = "")
        {
            if (aNode is XmlDocument)
            {
                aNode = aNode.LastChild;
            }

            if (aNode == null)
            {
                return string.Empty;
            }

            XmlNode wNode = aNode.SelectSingleNode(aXPath, aNamespaceManager);
            if (wNode == null)
            {
                return aDefault;
            }

            return wNode.InnerText;
        }

        public static string PrintPretty(string aXmlString)
        {
            XmlDocument wDoc = new XmlDocument();
            // LoadXml runs outside the other overload's try, so malformed input throws here.
            wDoc.LoadXml(aXmlString);
            return PrintPretty(wDoc);
        }
        public static string PrintPretty(XmlDocument aDoc)
        {
            string aRetVal = "";
            MemoryStream aMemoryStream = new MemoryStream();
            // Create an XML document to hold the XML
            XmlTextWriter aXMLWriter = new XmlTextWriter(aMemoryStream, Encoding.Unicode);

            // Set up the writer
            try
            {
                aXMLWriter.Formatting = Formatting.Indented;
                // WriteContentTo writes the document's children, including the declaration if
                // there is one; on XmlException the result is "".
                aDoc.WriteContentTo(aXMLWriter);
                aXMLWriter.Flush();
                aMemoryStream.Flush();

                // Have to rewind the MemoryStream in order to read
                // its contents.
                aMemoryStream.Position = 0;

                // Read MemoryStream contents into a StreamReader.
                StreamReader aSRXmlReader = new StreamReader(aMemoryStream);

                // Extract the text from the StreamReader.
                aRetVal = aSRXmlReader.ReadToEnd();
            }
            catch (XmlException ex)
            {
                //avoiding xml parse errors for not well formed xml
                // because the printpretty function is embedded in tostring function, 
                // xml parse errors would pop even if the user is not trying to print the xml.
            }
            finally
            {
                aMemoryStream.Close();
                aXMLWriter.Close();
            }
            return aRetVal;
        }

        /// <summary>
        /// Removes control characters and other non-UTF-8 characters
        /// </summary>
        public static string RemoveInvalidXmlChars(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            // From xml spec valid chars: 
            // #x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]     
            // any Unicode character, excluding the surrogate blocks, FFFE, and FFFF.
            string tmp = _invalidXMLChars.Replace(text, "");
            // Only hexadecimal references starting with "&#x" are matched; decimal references such
            // as "&#31;" pass through.
            string wStrNotAllowedInXmlPattern = @"&#x(";
            wStrNotAllowedInXmlPattern += @"[0-8BEF]";                   // 0-8, B, E-F     #x00 to #x08, #x0B to #x0F
            wStrNotAllowedInXmlPattern += @"|[01][0-9A-F]";              // 10 - 1f     #x10 to #x1F
            wStrNotAllowedInXmlPattern += @"|D[89][0-9A-F]{2}";          // D800  - DFFF     #xD800 to #xDFFF
            wStrNotAllowedInXmlPattern += @"|FFF[EF]";                   // FFFE - FFFF     #xFFFE to #xFFFF
            wStrNotAllowedInXmlPattern += @"|1[1-9][0-9A-F]{3,4}";       // 11000 - 19ffff     #x11000 to #x19FFFF
            wStrNotAllowedInXmlPattern += @"|[2-9A-F][0-9A-F]{5})";     // 20000 - ff0000     #x20000 to #xFF0000
            wStrNotAllowedInXmlPattern += @";";                             // finish off pattern

            // Also removes character references to disallowed code points. Only uppercase hex
            // matches: "&#x1F;" is removed, "&#x1f;" and "&#x9;" are kept.
            tmp = Regex.Replace(tmp, wStrNotAllowedInXmlPattern, "");

            return tmp;
        }

        /// <summary>
        /// Any exception from VerifyXmlChars results in false.
        /// </summary>
        public static bool IsValidXmlString(string text)
        {
            try
            {
                XmlConvert.VerifyXmlChars(text);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string SanitizeHTML(string aHTML, bool wStripOutSquareBrackets)
        {
            string wTest = "";
            string wHTML = aHTML;
            // Repeats until nothing changes, because one pass can leave a new pair of spaces. "
            // " becomes "&nbsp;  " and then "&nbsp;&nbsp; ".
            while (wTest != wHTML)
            {
                wTest = wHTML;
                wHTML = wTest.Replace("  ", "&nbsp; ");
            }
            // With soft breaks enabled, CRLF becomes <br/>; otherwise CRLF is dropped. Lone LF and
            // CR become <br/> either way. Example with the setting off: "a\r\nb\nc" becomes
            // "ab<br/>c".
            if (Config.InterpretationSoftBreaksEnabled.CurrentValue)
      
            {
                wHTML = wHTML.Replace('\r'.ToString() + '\n'.ToString(), "<br/>");
            }
            else
            {
                wHTML = wHTML.Replace('\r'.ToString() + '\n'.ToString(), "");

            }
            wHTML = wHTML.Replace('\n'.ToString(), "<br/>");
            wHTML = wHTML.Replace('\r'.ToString(), "<br/>");

            if (wStripOutSquareBrackets)
            {
                // Paragraphs holding only brackets are removed first, because removing the
                // brackets before them would leave empty "<p></p>" pairs behind.
                wHTML = wHTML.Replace("<p>[</p>", "");
                wHTML = wHTML.Replace("<p>]</p>", "");
                wHTML = wHTML.Replace("<p>[]</p>", "");

                wHTML = wHTML.Replace("[", "");
                wHTML = wHTML.Replace("]", "");
            }
            return wHTML;
        }

        public static XDocument WrapXDocument(string aNewRoot, XDocument aDoc)
        {// Wraps an existing XDocument inside a new root element.
            // aDoc.Root already has a parent, so the XElement constructor copies it; aDoc is
            // unchanged, and its declaration is not carried over.
            XDocument wRetVal = new XDocument(new XElement(aNewRoot, aDoc.Root));

            return wRetVal;
        }



        public static XDocument StripNamespaces(XDocument aDocument)
        {
            aDocument.Root.Name = aDocument.Root.Name.LocalName;
            // Changes the document in place and returns it. Every element, the root included,
            // loses its namespace; namespace declaration attributes are dropped and the other
            // attributes are renamed to their local names.
            foreach (var el in aDocument.Root.DescendantsAndSelf())
            {
                el.Name = el.Name.LocalName;
                el.ReplaceAttributes(from xattrib in el.Attributes()
                                     where !xattrib.IsNamespaceDeclaration
                                     select new XAttribute(xattrib.Name.LocalName, xattrib.Value));
            }
            return aDocument;
        }

        public static string XmlSchemaToString(XmlSchema aSchema)
        {
            StringBuilder wXmlSchemaString = new StringBuilder();
            // A StringWriter reports UTF-16, so the schema text declares that encoding.
            StringWriter sw = new StringWriter(wXmlSchemaString);

            aSchema.Write(sw);

            return wXmlSchemaString.ToString();
        }



        /// <summary>
        /// Performs the action of removing any elements from the XDocument not allowed by the XSD. 
        /// Validation then occurs.
        /// </summary>
        public static void ValidateAndClean(XDocument aDoc, XmlSchemaSet aSS)
        {
            List<XElement> wToRemove = new List<XElement>();
            do
            {
                wToRemove.Clear();
                // Supplying a handler keeps Validate from throwing; every error or warning whose
                // sender is an element marks that element once for removal.
                aDoc.Validate(aSS, (sender, e) =>
                {
                    if (sender != null && sender is XElement && !wToRemove.Contains(sender as XElement))
                    {
                        wToRemove.Add(sender as XElement);
                    }
                });
                // Elements are removed only after the pass, so the tree isn't changed while it is
                // being validated. The loop repeats because deleting an element can create new
                // errors, such as a parent now missing a required child, which the next pass
                // removes. It ends on the first pass that flags no element, so problems reported
                // only on attributes neither keep it running nor get cleaned.
                foreach (var wE in wToRemove)
                {
                    wE.Remove();
                }

            } while (wToRemove.Count > 0);
        }
    }
}
