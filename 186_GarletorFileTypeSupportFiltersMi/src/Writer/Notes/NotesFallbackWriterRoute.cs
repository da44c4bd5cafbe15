/*
 * Catch-all route for notes entities: it accepts every entity and passes it to the drawing-text
 * fallback writer service to be written.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
    internal class NotesFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextFallbackWriterService _drawingTextFallbackWriterService;

        public NotesFallbackWriterRoute(DrawingTextFallbackWriterService drawingTextFallbackWriterService)
        {
            _drawingTextFallbackWriterService = drawingTextFallbackWriterService;
        }

        /// <summary>
        /// Returns true unconditionally, so this route claims any entity that reaches it. If the
        /// dispatcher stops at the first match, any route registered after it would never be used.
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
