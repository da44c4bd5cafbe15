/*
 * Wraps a plain MessagePublisher and reroutes nodes that lie inside an element whose parser rule
 * names an embedded content processor. When such an element opens, its name is kept in shared
 * state. Until the matching end element arrives, nodes go to the bus as EmbeddedContentNodeMessage
 * and attributes are dropped. All other nodes pass to the inner publisher unchanged, and
 * whitespace nodes always bypass this routing.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public class EmbeddedContentAwareMessagePublisher : IMessagePublisher
	{
		private readonly IMessageBus _messageBus;
		private readonly XmlParserRulesContext _xmlParserRulesContext;
		/// <summary>
		/// Name of the element that opened embedded content, or null when outside it; only one
		/// level is tracked.
		/// </summary>
		private string _openElementWithEmbeddedContent;
		private readonly MessagePublisher _messagePublisher;

		public EmbeddedContentAwareMessagePublisher(IMessageBus messageBus,
			XmlParserRulesContext xmlParserRulesContext,
			MessagePublisher messagePublisher)
		{
			_messageBus = messageBus;
			_xmlParserRulesContext = xmlParserRulesContext;
			_messagePublisher = messagePublisher;
		}

		public void PublishElementAttributes(ElementNode xmlNode)
		{
			if (!string.IsNullOrEmpty(_openElementWithEmbeddedContent))
			{
				return;
			}

			_messagePublisher.PublishElementAttributes(xmlNode);
		}

		public void PublishEndForEmptyElement(ElementNode xmlNode)
		{
			if (xmlNode.IsEmpty)
			{
				PublishCustomMessageWhenInsideEmbeddedContent(new EmptyElementNode(xmlNode.Id, xmlNode.Type, xmlNode.Name));
			}
			else
			{
				PublishCustomMessageWhenInsideEmbeddedContent(new FinishElementNode(xmlNode.Id, xmlNode.Type, xmlNode.Name));
			}
		}

		public void PublishXmlNodeMessage(SignificantWhitespaceNode whitespace)
		{
			_messagePublisher.PublishXmlNodeMessage(whitespace);
		}

		public void PublishXmlNodeMessage(WhitespaceNode whitespace)
		{
			_messagePublisher.PublishXmlNodeMessage(whitespace);
		}

		public void PublishXmlNodeMessage(ElementNode elementNode)
		{
			// The opening element is routed before the field is set, so it still goes out as an
			// ordinary XmlNodeMessage; a second processor element met while one is open does not
			// replace the first.
			PublishCustomMessageWhenInsideEmbeddedContent(elementNode);
			if (HasEmbeddedContentProcessorAttached(elementNode.Id) && !elementNode.IsEmpty && _openElementWithEmbeddedContent == null)
			{
				_openElementWithEmbeddedContent = elementNode.Name;
			}
		}

		public void PublishXmlNodeMessage(EndElementNode endElement)
		{
			var elementId = _xmlParserRulesContext.GetCurrentElementId();
			// Closes on the first end element whose name matches the open one and whose current
			// rule has a processor. Example: with a processor on element a that contains an empty
			// b, b is wrapped, and a's end emits EndOfEmbeddedContent followed by a plain end
			// message.
			if (HasEmbeddedContentProcessorAttached(elementId) && _openElementWithEmbeddedContent == endElement.Name)
			{
				var message = new EmbeddedContentNodeMessage<EndOfEmbeddedContent>(
					new EndOfEmbeddedContent(endElement));

				_messageBus.Publish(message);
				_openElementWithEmbeddedContent = null;
				_messagePublisher.PublishXmlNodeMessage(endElement);
			}
			else
			{
				PublishCustomMessageWhenInsideEmbeddedContent(endElement);
			}
		}

		public void PublishXmlNodeMessage<T>(T node) where T : XmlNode
		{
			PublishCustomMessageWhenInsideEmbeddedContent(node);
		}

		private bool HasEmbeddedContentProcessorAttached(INodeIdentifier nodeId)
		{
			var result = _xmlParserRulesContext.GetParserRuleFor(nodeId);
			// Rules with no processor id, or with the regex rule based processor, do not count as
			// embedded content.
			return !string.IsNullOrEmpty(result.EmbeddedContentProcessorId) && result.EmbeddedContentProcessorId != "Regex Rule Based Processor";
		}

		private void PublishCustomMessageWhenInsideEmbeddedContent<T>(T node) where T : XmlNode
		{
			if (!string.IsNullOrEmpty(_openElementWithEmbeddedContent))
			{
				PublishEmbeddedContentNodeMessage(node);
				
			}
			else
			{
				_messagePublisher.PublishXmlNodeMessage(node);
			} 
		}

		private void PublishEmbeddedContentNodeMessage<T>(T node) where T : XmlNode
		{
			var message = new EmbeddedContentNodeMessage<T>(node);
			_messageBus.Publish(message);
		}
	}
}
