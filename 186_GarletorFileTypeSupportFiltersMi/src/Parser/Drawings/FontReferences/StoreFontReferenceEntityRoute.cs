/*
 * Route that accepts any entity and records it through DrawingContext.StoreFontReferenceEntity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    internal class StoreFontReferenceEntityRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public StoreFontReferenceEntityRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no filter on name or tag type: every entity offered here, whether start
            // tag, end tag or anything else, is stored.
            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingContext.StoreFontReferenceEntity(entity);
        }
    }
}
