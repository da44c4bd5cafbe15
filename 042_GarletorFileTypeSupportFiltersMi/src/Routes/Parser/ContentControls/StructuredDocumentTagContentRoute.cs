/*
 * Forwards each w:sdtContent tag to the content consumer and keeps the track-changes service in
 * step with the content's opening and closing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class StructuredDocumentTagContentRoute : IRoute<Entity>
    {
        private readonly StructuredDocumentTagContentConsumer _structuredDocumentTagContentConsumer;
        private readonly SdtContentTrackChangesService _contentTrackChangesConsumer;

        public StructuredDocumentTagContentRoute(
            StructuredDocumentTagContentConsumer structuredDocumentTagContentConsumer, 
            SdtContentTrackChangesService trackChangesConsumer)
        {
            _structuredDocumentTagContentConsumer = structuredDocumentTagContentConsumer;
            _contentTrackChangesConsumer = trackChangesConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:sdtContent";
        }

        public void Handle(Entity entity)
        {
            _structuredDocumentTagContentConsumer.Consume(entity);

            // The consumer runs first for every tag. After that, an opening tag triggers
            // AnticipateRevisionEndTag, a closing tag triggers ConsumeRevisionStartTag, and any
            // other entity type triggers neither.
            if (entity.IsStartTag())
            {
                _contentTrackChangesConsumer.AnticipateRevisionEndTag();
            }
            else if (entity.IsEndTag())
            {
                _contentTrackChangesConsumer.ConsumeRevisionStartTag();
            }
        }
    }
}
