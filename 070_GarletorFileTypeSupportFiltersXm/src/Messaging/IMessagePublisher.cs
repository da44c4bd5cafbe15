/*
 * Publishes parsed XML nodes as messages. A generic call takes any node, overloads cover elements,
 * end elements and both kinds of whitespace, and further calls publish an element's attributes and
 * the end of an empty element.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public interface IMessagePublisher
	{
		/// <summary>
		/// When the argument is statically typed as an element, end element or whitespace node, C#
		/// picks the matching non-generic overload below.
		/// </summary>
		void PublishXmlNodeMessage<T>(T node) where T : Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.XmlNode;
		void PublishElementAttributes(Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.ElementNode xmlNode);
		void PublishEndForEmptyElement(Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.ElementNode xmlNode);
		void PublishXmlNodeMessage(Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.SignificantWhitespaceNode whitespace);
		void PublishXmlNodeMessage(Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.WhitespaceNode whitespace);
		void PublishXmlNodeMessage(Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.ElementNode elementNode);
		void PublishXmlNodeMessage(Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.EndElementNode endElement);
	}
}
