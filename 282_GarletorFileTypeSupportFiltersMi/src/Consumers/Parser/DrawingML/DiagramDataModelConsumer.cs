/*
 * Starts processing of the drawing file through DrawingFileProcessorService when a diagram data
 * model element closes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML
{
    internal class DiagramDataModelConsumer 
    {
        private readonly DrawingFileProcessorService _drawingFileProcessorService;

        public DiagramDataModelConsumer(DrawingFileProcessorService drawingFileProcessorService)
        {
            _drawingFileProcessorService = drawingFileProcessorService;
        }

        public virtual void Consume(Entity entity)
        {
            // Start and empty tags are ignored, so Process runs on the element's end tag, after
            // its content has been read.
            if (entity.EntityType != EntityType.EndTag)
                return;

            _drawingFileProcessorService.Process();
        }
    }
}
