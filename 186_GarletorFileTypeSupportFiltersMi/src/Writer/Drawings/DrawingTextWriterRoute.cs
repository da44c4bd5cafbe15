/*
 * Routes entities to DrawingTextWriterService for writing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    internal class DrawingTextWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextWriterService _drawingTextWriterService;

        public DrawingTextWriterRoute(DrawingTextWriterService drawingTextWriterService)
        {
            _drawingTextWriterService = drawingTextWriterService;
        }

        /// <summary>
        /// Accepts every entity it is asked about, so which entities arrive here depends on where
        /// this route sits among the others.
        /// </summary>
        public bool CanHandle(Entity entity) => true;

        public void Handle(Entity entity)
        {
            _drawingTextWriterService.Write(entity);
        }
    }
}
