using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
	/// <summary>
	/// Reads the nodes of a document and publishes each on the message bus: an element, then its
	/// attributes, then the end of its start tag (or of the element, when it closes itself).
	/// </summary>
	public class XmlNodesDispatcher : IXmlNodesDispatcher
	{
		private readonly IXmlNodeReader _xmlNodeReader;
		private readonly IMessagePublisher _messagePublisher;

		public XmlNodesDispatcher(IXmlNodeReader xmlNodeReader, IMessagePublisher messagePublisher)
		{
			_xmlNodeReader = xmlNodeReader;
			_messagePublisher = messagePublisher;
		}

		public void ReadAndDispatchNodes()
		{
			XmlNode node;
			while ((node = _xmlNodeReader.Read()) != null)
			{
				Dispatch(node);
			}
		}

		private void Dispatch(XmlNode node)
		{
			switch (node)
			{
				case ElementNode element:
					_messagePublisher.PublishXmlNodeMessage(element);
					_messagePublisher.PublishElementAttributes(element);
					_messagePublisher.PublishEndForEmptyElement(element);
					break;
				case EndElementNode endElement:
					_messagePublisher.PublishXmlNodeMessage(endElement);
					break;
				case SignificantWhitespaceNode significantWhitespace:
					_messagePublisher.PublishXmlNodeMessage(significantWhitespace);
					break;
				case WhitespaceNode whitespace:
					_messagePublisher.PublishXmlNodeMessage(whitespace);
					break;
				case TextNode text:
					_messagePublisher.PublishXmlNodeMessage(text);
					break;
				case CdataNode cdata:
					_messagePublisher.PublishXmlNodeMessage(cdata);
					break;
				case CommentNode comment:
					_messagePublisher.PublishXmlNodeMessage(comment);
					break;
				case ProcessingInstructionNode processingInstruction:
					_messagePublisher.PublishXmlNodeMessage(processingInstruction);
					break;
				case DocumentTypeNode documentType:
					_messagePublisher.PublishXmlNodeMessage(documentType);
					break;
				case XmlDeclarationNode xmlDeclaration:
					_messagePublisher.PublishXmlNodeMessage(xmlDeclaration);
					break;
			}
		}
	}
}
