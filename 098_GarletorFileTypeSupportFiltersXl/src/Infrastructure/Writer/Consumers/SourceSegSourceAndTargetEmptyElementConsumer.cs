/*
 * Writes a source, seg-source or target element that was parsed as empty as a full element
 * instead. It sets the context flags, writes the start tag, publishes the current paragraph's
 * events as the element body, closes the element and resets the flags.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
	internal class SourceSegSourceAndTargetEmptyElementConsumer : SourceAndTargetEmptyElementBaseConsumer
	{
		public SourceSegSourceAndTargetEmptyElementConsumer(WriterProcessingContext context, StateAttributeService stateAttributeService, ProcessingScope processingScope, MarkupDataEventsPublisher publisher, XmlTextWriter writer, StateQualifierAttributeService stateQualifierAttributeService) : base(context, stateAttributeService, processingScope, publisher, writer, stateQualifierAttributeService)
		{
		}

		public override void Consume(XmlNodeParsed message)
		{
			// The flags are set before the paragraph events are published, so consumers triggered
			// by those events see the processing state for this element.
			SetContextProcessingFlags(message);
			WriteStartElement(message);
			PublishEventsFromCurrentParagraph();
			WriteEndElement();
			// Resetting the flags last keeps them from leaking into the nodes that follow this
			// element.
			ResetContextProcessingFlags();
		}
		
	}
}
