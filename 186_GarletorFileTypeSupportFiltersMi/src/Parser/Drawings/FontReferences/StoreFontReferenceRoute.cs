/*
 * Route that stores the start tag of a fontRef entity in DrawingContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    internal class StoreFontReferenceRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public StoreFontReferenceRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("fontRef")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // End tags still pass CanHandle but are not stored, so a fontRef's closing tag is
            // accepted here with no effect.
            if (entity.IsStartTag()) _drawingContext.StoreFontReferenceEntity(entity);
        }
    }
}
