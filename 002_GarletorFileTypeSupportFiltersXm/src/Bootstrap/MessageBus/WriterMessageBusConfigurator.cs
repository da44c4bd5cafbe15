/*
 * Resolves each writing consumer from the component context and registers it with the given bus
 * for one node message type. GenericXmlWriter.FileComplete calls Configure with the bus from its
 * own container just before it dispatches the original's nodes. The consumers therefore come from
 * the container whose contexts the writer has just prepared.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap.MessageBus
{
	/// <summary>
	/// Wires each node message the writer reads from the original document to the consumers that
	/// write it. The bus calls a message type's consumers in the order registered, so the position
	/// consumers come before (start) and after (end) the consumer that writes.
	/// </summary>
	public class WriterMessageBusConfigurator
	{
		/// <summary>
		/// The container the consumers come from; each consumer is resolved once per Configure
		/// call, at the moment it is registered.
		/// </summary>
		private readonly IComponentContext _componentContext;

		public WriterMessageBusConfigurator(IComponentContext componentContext)
		{
			_componentContext = componentContext;
		}

		public void Configure(IMessageBus messageBus)
		{
			// The declaration and the document type each have one consumer and no position
			// consumers.
			messageBus.RegisterConsumer<XmlNodeMessage<XmlDeclarationNode>>(_componentContext.Resolve<XmlDeclarationConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<DocumentTypeNode>>(_componentContext.Resolve<DocTypeConsumer>());

			// Element starts, text, whitespace, significant whitespace and CDATA each get a start
			// position consumer, then the writing consumer, then an end position consumer; moving
			// a line changes which side of the write a position is taken on.
			messageBus.RegisterConsumer<XmlNodeMessage<ElementNode>>(_componentContext.Resolve<ElementStartPositionConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<ElementNode>>(_componentContext.Resolve<Core.Writer.Elements.ElementConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<ElementNode>>(_componentContext.Resolve<ElementEndPositionConsumer>());
			// Attributes and the nodes that close elements have only their writing consumer.
			messageBus.RegisterConsumer<XmlNodeMessage<AttributeNode>>(_componentContext.Resolve<Core.Writer.Elements.AttributeConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<FinishElementNode>>(_componentContext.Resolve<Core.Writer.Elements.FinishElementConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<EmptyElementNode>>(_componentContext.Resolve<Core.Writer.Elements.EmptyElementConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<EndElementNode>>(_componentContext.Resolve<Core.Writer.Elements.EndElementConsumer>());

			messageBus.RegisterConsumer<XmlNodeMessage<TextNode>>(_componentContext.Resolve<TextStartPositionConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<TextNode>>(_componentContext.Resolve<TextConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<TextNode>>(_componentContext.Resolve<TextEndPositionConsumer>());

			messageBus.RegisterConsumer<XmlNodeMessage<WhitespaceNode>>(_componentContext.Resolve<WhitespaceStartPositionConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<WhitespaceNode>>(_componentContext.Resolve<Core.Writer.Whitespaces.WhitespaceConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<WhitespaceNode>>(_componentContext.Resolve<WhitespaceEndPositionConsumer>());

			messageBus.RegisterConsumer<XmlNodeMessage<SignificantWhitespaceNode>>(_componentContext.Resolve<SignificantWhitespaceStartPositionConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<SignificantWhitespaceNode>>(_componentContext.Resolve<Core.Writer.Whitespaces.SignificantWhitespaceConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<SignificantWhitespaceNode>>(_componentContext.Resolve<SignificantWhitespaceEndPositionConsumer>());

			messageBus.RegisterConsumer<XmlNodeMessage<CdataNode>>(_componentContext.Resolve<CdataStartPositionConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<CdataNode>>(_componentContext.Resolve<CdataConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<CdataNode>>(_componentContext.Resolve<CdataEndPositionConsumer>());

			// Comments and processing instructions, like the declaration, have no position
			// consumers.
			messageBus.RegisterConsumer<XmlNodeMessage<CommentNode>>(_componentContext.Resolve<CommentConsumer>());
			messageBus.RegisterConsumer<XmlNodeMessage<ProcessingInstructionNode>>(_componentContext.Resolve<ProcessingInstructionConsumer>());
		}
	}
}
