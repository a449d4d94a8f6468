// Stands in for MarkupConverter's RTF to HTML conversion. RtfPipe parses the RTF and writes it as XHTML;
// the result is then given the shape the callers read: one root element, upper-case tag names, and
// bold, italic and underline as SPAN elements with a STYLE attribute (font-weight:bold,
// font-style:italic, text-decoration:underline).
using System.Text;
using System.Xml;

namespace MarkupConverter
{
    public class MarkupConverter
    {
        public string ConvertRtfToHtml(string rtfText)
        {
            var lHtml = new StringBuilder();
            var lSettings = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
            using (var lWriter = XmlWriter.Create(lHtml, lSettings))
            {
                RtfPipe.Rtf.ToHtml(rtfText, lWriter, new RtfPipe.RtfHtmlSettings());
            }

            var lSource = new XmlDocument();
            lSource.LoadXml(lHtml.ToString());
            var lTarget = new XmlDocument();
            lTarget.AppendChild(Convert(lSource.DocumentElement, lTarget));
            return lTarget.OuterXml;
        }

        private static XmlNode Convert(XmlNode aNode, XmlDocument aTarget)
        {
            if (aNode.NodeType != XmlNodeType.Element)
            {
                return aTarget.ImportNode(aNode, false);
            }

            string lName = aNode.LocalName.ToLowerInvariant();
            string lStyle = null;
            if (lName == "strong" || lName == "b")
            {
                lStyle = "font-weight:bold";
            }
            else if (lName == "em" || lName == "i")
            {
                lStyle = "font-style:italic";
            }
            else if (lName == "u")
            {
                lStyle = "text-decoration:underline";
            }

            XmlElement lElement = aTarget.CreateElement(lStyle != null ? "SPAN" : lName.ToUpperInvariant());
            if (lStyle != null)
            {
                lElement.SetAttribute("STYLE", lStyle);
            }
            foreach (XmlAttribute lAttribute in aNode.Attributes)
            {
                lElement.SetAttribute(lAttribute.LocalName.ToUpperInvariant(), lAttribute.Value);
            }
            foreach (XmlNode lChild in aNode.ChildNodes)
            {
                lElement.AppendChild(Convert(lChild, aTarget));
            }
            return lElement;
        }
    }
}
