/*
 * Wires the XML parser's node consumers to a message bus. Each consumer comes from the Autofac
 * container and is registered for one closed generic message type, so the bus can route a message
 * to a consumer by the node type it carries. There are two families of registrations:
 * XmlNodeMessage types go to consumers in the Parser namespaces, and EmbeddedContentNodeMessage
 * types go to consumers in the EmbeddedContent namespace. The container is stored at construction,
 * and nothing is resolved until Configure runs.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap.MessageBus
{
	public class ParserMessageBusConfigurator
	{
		/// <summary>
		/// Used only inside Configure, so each consumer is resolved when registration happens, not
		/// when this configurator is built.
		/// </summary>
		private readonly Autofac.IComponentContext _componentContext;

		public ParserMessageBusConfigurator(Autofac.IComponentContext componentContext)
		{
			this._componentContext = componentContext;
		}

		/// <summary>
		/// Resolves every consumer and registers it, one call after another. Autofac's Resolve
		/// throws if a consumer type is not registered in the container. The registrations made
		/// before that point stay on the bus, and the ones after it are never made.
		/// </summary>
		public void Configure(Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.IMessageBus messageBus)
		{
		
			// The message's type argument is the routing key. A DocumentTypeNode wrapped in an
			// XmlNodeMessage reaches DocTypeConsumer, and the same node type in another message
			// wrapper would not.
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.DocumentTypeNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.DocTypeConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.ElementNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.ElementConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.AttributeNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AttributeConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.EndElementNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.EndElementConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.EmptyElementNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.EmptyElementConsumer>());
			
			// This TextConsumer comes from Parser.Text and differs from the EmbeddedContent
			// TextConsumer registered below. The full qualification keeps the two same-named
			// classes apart.
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.TextNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Text.TextConsumer>());
			
			// Parser.CommentConsumer handles comments in the main document.
			// EmbeddedContent.CommentConsumer handles comments that arrive as
			// EmbeddedContentNodeMessage.
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.CommentNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.CommentConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.WhitespaceNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.WhitespaceConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.SignificantWhitespaceNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.SignificantWhitespaceConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.CdataNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.CdataConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.XmlNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.ProcessingInstructionNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.Parser.ProcessingInstructions.ProcessingInstructionConsumer>());

			// From here on, registrations use EmbeddedContentNodeMessage. EndOfEmbeddedContent is
			// the one type argument that is not from the XmlNodes namespace.
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.EmbeddedContentNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.EndOfEmbeddedContent>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.EndEmbeddedContentCollectionConsumer>());

			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.EmbeddedContentNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.CommentNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.CommentConsumer>());
			
			// TextNode now maps to a second consumer, because the wrapper type here differs from
			// the one used for TextNode above.
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.EmbeddedContentNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.TextNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.TextConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.EmbeddedContentNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.CdataNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.CdataConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.EmbeddedContentNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.ElementNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.ElementConsumer>());
			
			messageBus.RegisterConsumer<Garletor.FileTypeSupport.Filters.Xml.Core.Messaging.EmbeddedContentNodeMessage<Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.EndElementNode>>(_componentContext.Resolve<Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent.EndElementConsumer>());
		   
		}
	}

}
