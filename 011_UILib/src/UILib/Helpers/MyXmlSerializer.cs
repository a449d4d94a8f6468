/*
 * Converts objects to XML and back with XmlSerializer, either through a caller-supplied
 * XmlWriter/XmlReader or through an in-memory string. The string variants wrap a StringBuilder or
 * StringReader, run the same serializer and close the XML writer or reader in a finally block.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using System.Text;
using System.IO;

namespace UILib.Helpers
{
	public class MyXmlSerializer
	{
		public static void XmlSerialize(XmlWriter writer, object o)
		{
			// The serializer is built from the runtime type of o, so a null o throws
			// NullReferenceException here.
			XmlSerializer returnSerializer = new XmlSerializer(o.GetType());
			returnSerializer.Serialize(writer, o);
		}

		public static object XmlDeserialize(XmlReader reader, Type type)
		{
			XmlSerializer returnSerializer = new XmlSerializer(type);
			return returnSerializer.Deserialize(reader);
		}

		public static string XmlSerializeToString(object o)
		{
			StringBuilder sb = new StringBuilder();
			using (StringWriter writer = new StringWriter(sb))
			{
				XmlWriter xmlWriter = new XmlTextWriter(writer);
				try
				{
					XmlSerialize(xmlWriter, o);
				}
				finally
				{
					// ensure that the writer is closed
					// even if an exception occurs during serialization
					xmlWriter.Close();
				}
			}
			return sb.ToString();
		}

		public static object XmlDeserializeFromString(string xml, Type type)
		{
			object o = null;
			using (StringReader reader = new StringReader (xml))
			{
				// DTD processing is prohibited and no resolver is set, so input containing a
				// DOCTYPE fails to deserialize instead of being processed.
				XmlReader xmlReader = new XmlTextReader (reader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
				try
				{
					XmlSerializer returnSerializer = new XmlSerializer(type);
					o = returnSerializer.Deserialize (xmlReader);
				}
				finally
				{
					// ensure that the reader is closed
					// even if an exception occurs during deserialization
					xmlReader.Close ();
				}
			}
			return o;
		}
	}
}
