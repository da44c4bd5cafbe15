/*
 * Adds XML helpers: a bool-to-integer conversion, and a parse that checks XML text against a
 * schema set while loading it into an XDocument.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Garletor.MultiTerm.Kernel.Core.Xml
{
	public static class XmlHelpers
	{
		public static int ToNumericBool(this bool b)
		{
			return b ? 1 : 0;
		}

		public static XDocument ParseAndValidate(string xml, XmlSchemaSet schemaSet)
		{
			// Schema validation makes the reader report violations as exceptions during Load.
			var xmlReaderSettings = new XmlReaderSettings
			{
				Schemas = schemaSet,
				ValidationType = ValidationType.Schema
			};

			using (var stringReader = new StringReader(xml))
			using (var xmlReader = XmlReader.Create(stringReader, xmlReaderSettings))
			{
				try
				{
					return XDocument.Load(xmlReader);
				}
				catch (System.Exception e)
				{
					throw new System.ArgumentException("The specified XML is not valid. See inner exception for more details.", "entryClassesXml", e);
				}
			}
		}
	}
}
