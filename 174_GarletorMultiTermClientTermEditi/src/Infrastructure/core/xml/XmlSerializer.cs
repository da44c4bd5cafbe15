using System.IO;
using System.Xml;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml
{
	/// <summary>
	/// Writes an element and its content as XML text, without an XML declaration.
	/// </summary>
	public class XmlSerializer
	{
		public static void serializeWithDom(XmlElement element, TextWriter writer)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
			{
				element.WriteTo(xmlWriter);
			}
		}
	}
}
