/*
 * Routes drawing entities to the text fallback writer: CanHandle accepts every entity, and Handle
 * passes it unchanged to DrawingTextFallbackWriterService.Write.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    internal class DrawingFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextFallbackWriterService _drawingTextFallbackWriterService;

        public DrawingFallbackWriterRoute(DrawingTextFallbackWriterService drawingTextFallbackWriterService)
        {
            _drawingTextFallbackWriterService = drawingTextFallbackWriterService;
        }

        /// <summary>
        /// Returns true for every entity, with no check on name, type or dispatch state, so this
        /// route never declines an entity offered to it.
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
