/*
 * Passes every entity of a handout master part to DrawingTextWriterService.Write. CanHandle always
 * returns true, so this route accepts whatever reaches it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters
{
    internal class HandoutMasterTextWriterRoute : IRoute<Entity>
    {
        private readonly DrawingTextWriterService _drawingTextWriterService;

        public HandoutMasterTextWriterRoute(DrawingTextWriterService drawingTextWriterService)
        {
            _drawingTextWriterService = drawingTextWriterService;
        }

        /// <summary>
        /// No check on name, type or dispatch state is made.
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
