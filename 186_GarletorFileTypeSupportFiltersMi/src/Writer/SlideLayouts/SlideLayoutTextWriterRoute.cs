/*
 * Catch-all route for slide layout entities that accepts every entity and hands each one, without
 * changing it itself, to DrawingTextWriterService.Write.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutTextWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextWriterService _drawingTextWriterService;

        public SlideLayoutTextWriterRoute(DrawingTextWriterService drawingTextWriterService)
        {
            _drawingTextWriterService = drawingTextWriterService;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no filtering here, so any entity that reaches this route goes to the
            // service.
            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingTextWriterService.Write(entity);
        }
    }
}
