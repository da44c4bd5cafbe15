/*
 * Route that passes every slide-master entity to the shared drawing-text writer service, which
 * performs the writing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
    internal class SlideMasterTextWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextWriterService _drawingTextWriterService;

        public SlideMasterTextWriterRoute(DrawingTextWriterService drawingTextWriterService)
        {
            _drawingTextWriterService = drawingTextWriterService;
        }

        /// <summary>
        /// No check is made on the entity, so this route accepts any input, including null.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingTextWriterService.Write(entity);
        }
    }
}
