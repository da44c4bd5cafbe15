using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning
{
    /// <summary>
    /// Writes an auto-cloned g pair as a g element with the start tag's attributes around its
    /// content, whatever the end tag's properties say.
    /// </summary>
    internal class AutoClonedGenericGroupTagWriterStrategy : AutoClonedTagWriterStrategy
    {
        public AutoClonedGenericGroupTagWriterStrategy(XmlNodeFromMetadataWriterService writer, MarkupDataEventsPublisher eventsPublisher, CDataWriter cDataWriter, WriterProcessingContext context)
            : base(writer, eventsPublisher, cDataWriter, context)
        {
        }

        protected override void WriteStartTag(ITagPair tagPair)
        {
            Writer.WriteStartNode(new MetadataWrapper(tagPair.StartTagProperties));
        }

        protected override void WriteEndTag(ITagPair tagPair)
        {
            Writer.WriteEndNode();
        }
    }
}
