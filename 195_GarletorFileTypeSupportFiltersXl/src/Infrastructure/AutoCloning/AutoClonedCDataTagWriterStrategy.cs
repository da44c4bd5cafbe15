/*
 * Swaps the base strategy's node writing for raw CDATA bounds. Write still publishes the pair's
 * content between them, so the content lands inside the section.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning
{
    /// <summary>
    /// Writes an auto-cloned CDATA pair as a CDATA section around its content.
    /// </summary>
    internal class AutoClonedCDataTagWriterStrategy : AutoClonedTagWriterStrategy
    {
        public AutoClonedCDataTagWriterStrategy(XmlNodeFromMetadataWriterService writer, MarkupDataEventsPublisher eventsPublisher, CDataWriter cDataWriter, WriterProcessingContext context)
            : base(writer, eventsPublisher, cDataWriter, context)
        {
        }

        protected override void WriteStartTag(ITagPair tagPair)
        {
            // This also sets the context's CDATA flag, so text written in between goes out
            // unescaped.
            CDataWriter.WriteStart();
        }

        protected override void WriteEndTag(ITagPair tagPair)
        {
            CDataWriter.WriteEnd();
        }
    }
}
