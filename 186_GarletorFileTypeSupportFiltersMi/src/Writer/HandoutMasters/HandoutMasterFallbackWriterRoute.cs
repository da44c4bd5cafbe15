/*
 * Catch-all route for handout master markup: it claims every entity it is offered and passes it to
 * the shared drawing-text fallback writer service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMasterFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextFallbackWriterService _drawingTextFallbackWriterService;

        public HandoutMasterFallbackWriterRoute(DrawingTextFallbackWriterService drawingTextFallbackWriterService)
        {
            _drawingTextFallbackWriterService = drawingTextFallbackWriterService;
        }

        /// <summary>
        /// Accepts any entity without looking at its name or kind.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }

        /// <summary>
        /// All writing is delegated to the fallback service, and this route keeps no state of its
        /// own.
        /// </summary>
        public void Handle(Entity entity)
        {
            _drawingTextFallbackWriterService.Write(entity);
        }
    }
}
