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
        public string ConvertRtfToHtml(string aRtfText)
        {
            var wHtml = new StringBuilder();
            var wSettings = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
            using (var wWriter = XmlWriter.Create(wHtml, wSettings))
            {
                RtfPipe.Rtf.ToHtml(aRtfText, wWriter, new RtfPipe.RtfHtmlSettings());
            }

            var wSource = new XmlDocument();
            wSource.LoadXml(wHtml.ToString());
            var wTarget = new XmlDocument();
            wTarget.AppendChild(Convert(wSource.DocumentElement, wTarget));
            return wTarget.OuterXml;
        }

        private static XmlNode Convert(XmlNode aNode, XmlDocument aTarget)
        {
            if (aNode.NodeType != XmlNodeType.Element)
            {
                return aTarget.ImportNode(aNode, false);
            }

            string wName = aNode.LocalName.ToLowerInvariant();
            string wStyle = null;
            if (wName == "strong" || wName == "b")
            {
                wStyle = "font-weight:bold";
            }
            else if (wName == "em" || wName == "i")
            {
                wStyle = "font-style:italic";
            }
            else if (wName == "u")
            {
                wStyle = "text-decoration:underline";
            }

            XmlElement wElement = aTarget.CreateElement(wStyle != null ? "SPAN" : wName.ToUpperInvariant());
            if (wStyle != null)
            {
                wElement.SetAttribute("STYLE", wStyle);
            }
            foreach (XmlAttribute wAttribute in aNode.Attributes)
            {
                wElement.SetAttribute(wAttribute.LocalName.ToUpperInvariant(), wAttribute.Value);
            }
            foreach (XmlNode wChild in aNode.ChildNodes)
            {
                wElement.AppendChild(Convert(wChild, aTarget));
            }
            return wElement;
        }
    }
}
