/*
 * Catch-all route for slide-layout markup. It claims every entity and hands it to the shared
 * drawing-text fallback writer service, which does the actual writing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextFallbackWriterService _drawingTextFallbackWriterService;

        public SlideLayoutFallbackWriterRoute(DrawingTextFallbackWriterService drawingTextFallbackWriterService)
        {
            _drawingTextFallbackWriterService = drawingTextFallbackWriterService;
        }

        /// <summary>
        /// Returns true for any entity, null included, because the entity is never inspected. The
        /// configuration registers this route last.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingTextFallbackWriterService.Write(entity);
        }
    }
}
