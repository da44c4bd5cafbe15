/*
 * Turns each node into an XmlNodeMessage<T> and publishes it on the bus. The typed overloads fix T
 * to the node's own class, which matters because the bus routes by the message's exact closed
 * type.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public class MessagePublisher : IMessagePublisher
	{
		private readonly IMessageBus _messageBus;

		public MessagePublisher(IMessageBus messageBus)
		{
			_messageBus = messageBus;
		}

		public virtual void PublishEndForEmptyElement(ElementNode xmlNode)
		{
			// Both branches carry over the id, type and name; IsEmpty picks EmptyElementNode,
			// otherwise FinishElementNode.
			if (xmlNode.IsEmpty)
			{
				PublishXmlNodeMessage(new EmptyElementNode(xmlNode.Id, xmlNode.Type, xmlNode.Name));
			}
			else
			{
				PublishXmlNodeMessage(new FinishElementNode(xmlNode.Id, xmlNode.Type, xmlNode.Name));
			}
		}

		public void PublishXmlNodeMessage(SignificantWhitespaceNode whitespace)
		{
			PublishXmlNodeMessage<SignificantWhitespaceNode>(whitespace);
		}

		public void PublishXmlNodeMessage(WhitespaceNode whitespace)
		{
			PublishXmlNodeMessage<WhitespaceNode>(whitespace);
		}

		public void PublishXmlNodeMessage(ElementNode elementNode)
		{
			PublishXmlNodeMessage<ElementNode>(elementNode);
		}

		public void PublishXmlNodeMessage(EndElementNode endElement)
		{
			PublishXmlNodeMessage<EndElementNode>(endElement);
		}

		public virtual void PublishElementAttributes(ElementNode xmlNode)
		{
			// An element without attributes publishes nothing; otherwise one message goes out per
			// attribute, in collection order.
			if (!xmlNode.Attributes.Any())
			{
				return;
			}

			foreach (var attributeNode in xmlNode.Attributes)
			{
				PublishXmlNodeMessage(attributeNode);
			}
		}

		public void PublishXmlNodeMessage<T>(T node) where T : XmlNode
		{
			// T is the compile-time type, not the runtime one.
			var message = new XmlNodeMessage<T>(node);
			_messageBus.Publish(message);
		}
	}
}
