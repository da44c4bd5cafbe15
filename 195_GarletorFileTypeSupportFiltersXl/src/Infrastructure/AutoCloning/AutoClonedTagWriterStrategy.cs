/*
 * Writes an auto-cloned tag pair in three steps: its start tag, then the events of its content
 * through the publisher, then its end tag. Subclasses override only the two tag steps, so the
 * publishing of the content and the order of the steps stay shared.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning
{
    /// <summary>
    /// Writes an auto-cloned tag pair as the elements its tag properties describe, with its content
    /// in between.
    /// </summary>
    internal class AutoClonedTagWriterStrategy : IAutoClonedTagWriterStrategy
    {
        protected readonly XmlNodeFromMetadataWriterService Writer;
        protected readonly MarkupDataEventsPublisher EventsPublisher;
        protected readonly CDataWriter CDataWriter;
        protected readonly WriterProcessingContext Context;

        public AutoClonedTagWriterStrategy(XmlNodeFromMetadataWriterService writer, MarkupDataEventsPublisher eventsPublisher, CDataWriter cDataWriter, WriterProcessingContext context)
        {
            Writer = writer;
            EventsPublisher = eventsPublisher;
            CDataWriter = cDataWriter;
            Context = context;
        }

        public void Write(ITagPair tagPair)
        {
            // The order matters: the writer emits sequentially, so content published before the
            // start tag would land outside the element.
            WriteStartTag(tagPair);
            EventsPublisher.PublishEventsFrom(tagPair);
            WriteEndTag(tagPair);
        }

        protected virtual void WriteStartTag(ITagPair tagPair)
        {
            // Each tag is rebuilt from its own properties, so the start and end tags may describe
            // different nodes.
            Writer.WriteNode(tagPair.StartTagProperties);
        }

        protected virtual void WriteEndTag(ITagPair tagPair)
        {
            Writer.WriteNode(tagPair.EndTagProperties);
        }
    }
}
