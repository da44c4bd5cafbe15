/*
 * Runs the drawing file processor when a diagram data model element ends. Start tags and every
 * other entity type are ignored, so the processor runs once per element, after the element's
 * content has been read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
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
            if (entity.EntityType != EntityType.EndTag)
            {
                return;
            }
            _drawingFileProcessorService.Process();
        }
    }
}
