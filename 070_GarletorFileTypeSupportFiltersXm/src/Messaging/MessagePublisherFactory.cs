/*
 * Always builds the plain MessagePublisher. When embedded content processing inside elements is
 * enabled, it returns an EmbeddedContentAwareMessagePublisher wrapping it with the same bus and
 * rules context; otherwise it returns the plain one.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public class MessagePublisherFactory
	{
		public IMessagePublisher GetPublisher(
			EmbeddedContentProcessingSettings embeddedContentProcessingSettings,
			IMessageBus messageBus,
			XmlParserRulesContext parserRulesContext)
		{
			var messagePublisher = new MessagePublisher(messageBus);
			if (embeddedContentProcessingSettings.ProcessEmbeddedContentInsideElements)
			{
				return new EmbeddedContentAwareMessagePublisher(messageBus, parserRulesContext, messagePublisher);
			}

			return messagePublisher;
		}
	}
}
