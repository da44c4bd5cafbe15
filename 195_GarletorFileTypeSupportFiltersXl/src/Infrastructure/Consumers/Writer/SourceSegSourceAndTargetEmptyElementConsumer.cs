/*
 * Writes one empty element to the output, with its attributes, and publishes the events of the
 * current paragraph between its attributes and its end tag, so that content lands inside the
 * element. Context flags are set at the start and reset at the end of each call, and state
 * attributes are processed only when the context says a target is being handled.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
	internal class SourceSegSourceAndTargetEmptyElementConsumer : SourceAndTargetEmptyElementBaseConsumer
	{
		public SourceSegSourceAndTargetEmptyElementConsumer(WriterProcessingContext context, StateAttributeService stateAttributeService, Common.ProcessingScope processingScope, MarkupDataEventsPublisher publisher, XmlTextWriter writer, StateQualifierAttributeService stateQualifierAttributeService)
			: base(context, stateAttributeService, processingScope, publisher, writer, stateQualifierAttributeService)
		{ }

		/// <summary>
		/// The order matters: attributes must be written before any published content, because an
		/// XmlWriter accepts attributes only while the start tag is still open.
		/// </summary>
		public override void Consume(XmlNodeParsed message)
		{
			SetContextProcessingFlags(message);
			WriteStartElement(message);
			ProcessAttributes(message);
			WriteAttributes(message);
			PublishEventsFromCurrentParagraph();
			WriteEndElement();
			ResetContextProcessingFlags();
		}

		/// <summary>
		/// For any element other than a target, both state services are skipped.
		/// </summary>
		private void ProcessAttributes(XmlNodeParsed message)
		{
			if(Context.IsProcessingTarget)
			{
				StateAttributeService.ProcessStateAttribute(message);
				StateQualifierAttributeService.ProcessStateQualifierAttribute(message);
			}
		}

		private void WriteAttributes(XmlNodeParsed message)
		{
			// Each attribute keeps its own prefix, local name and namespace URI.
			message.Attributes.ForEach(attribute =>
			{
				Writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, attribute.Value);
			});
		}
	}
}
