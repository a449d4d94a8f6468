/*
 * Wraps an XSLT stylesheet that is loaded once, from a file path or a navigator, and applies it to
 * XML given as text or as a loaded document. The output is returned as a string. Every Transform
 * overload funnels into the two-argument version, which may pass one stylesheet parameter.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;

namespace CommonLib.XSL
{
    public class Transformer
    {
        private XslTransform mTransform;
        public Transformer( string aXSLStyleSheetPath )
        {
            mTransform = new XslTransform();
            mTransform.Load( aXSLStyleSheetPath );
        }

        public Transformer(XPathNavigator aXPathNavigator)
        {
            mTransform = new XslTransform();
            mTransform.Load( aXPathNavigator);
    }

        public string Transform( string aXmlString )
        {
            XmlDocument wDoc = new XmlDocument();
            // Whitespace is preserved so that text nodes in the input reach the stylesheet as
            // written.
            wDoc.PreserveWhitespace = true;
            wDoc.LoadXml( aXmlString );
            return Transform( wDoc, null );
        }

        public string Transform( XmlDocument aDoc )
        {
            return Transform( aDoc, null );
        }
        public string Transform( XmlDocument aDoc, string aReportingImpressionSectionStartText )
        {
            XPathNavigator wNav = aDoc.DocumentElement.CreateNavigator();
            StringWriter wWriter = new StringWriter();
            // Start_Section_Text, in the empty namespace, is passed only for non-empty text;
            // otherwise the stylesheet uses its own default for that parameter.
            if( !String.IsNullOrEmpty( aReportingImpressionSectionStartText ) )
            {
                XsltArgumentList wXSLTArguments = new XsltArgumentList();
                wXSLTArguments.AddParam( "Start_Section_Text", "", aReportingImpressionSectionStartText );

                // The navigator comes from the document rather than its root element, so the
                // stylesheet's root match sees the whole document.
                mTransform.Transform( aDoc.CreateNavigator(), wXSLTArguments, wWriter );
            }
            else
            {
                mTransform.Transform( aDoc.CreateNavigator(), (XsltArgumentList)null, wWriter );
            }          
            return wWriter.ToString();
        }
    }
}
