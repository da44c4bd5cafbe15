/*
 * Passes every entity named w:sdt straight to the structured document tag consumer; the route
 * itself keeps no state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// Passes the start and end of a content control (w:sdt) to its consumer.
    /// </summary>
    internal class StructuredDocumentTagRoute : IRoute<Entity>
    {
        private readonly StructuredDocumentTagConsumer _structuredDocumentTagConsumer;

        public StructuredDocumentTagRoute(StructuredDocumentTagConsumer structuredDocumentTagConsumer)
        {
            _structuredDocumentTagConsumer = structuredDocumentTagConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching is by name only, so start tags, end tags and any other entity type with
            // this name all go to the consumer, which has to tell them apart.
            return entity.Name == "w:sdt";
        }

        public void Handle(Entity entity)
        {
            _structuredDocumentTagConsumer.Consume(entity);
        }
    }
}
