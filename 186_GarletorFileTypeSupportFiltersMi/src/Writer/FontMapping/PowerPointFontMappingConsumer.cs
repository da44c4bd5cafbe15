/*
 * Supplies the writing step for the font-mapping consumer: each captured font entity is written in
 * its string form to the drawing text writer's MarkupWriter, in the order the base class calls
 * them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping
{
    internal class PowerPointFontMappingConsumer : PowerPointFontMappingConsumerBase
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        public PowerPointFontMappingConsumer(FontMappingContext fontMappingContext, 
            DrawingTextWriterContext drawingTextWriterContext, 
            PowerPointWriterContext pointWriterContext,
            FontMappingService fontMappingService) : base(fontMappingContext, pointWriterContext, fontMappingService)
        {
            _drawingTextWriterContext = drawingTextWriterContext;
        }

        protected override void WriteFontEntity(Entity fontEntity)
        {
            // A font kind with no captured child stays null in CurrentDrawingFont, so it is
            // skipped and nothing is written for it.
            if (fontEntity == null)
            {
                return;
            }
            _drawingTextWriterContext.MarkupWriter.Write(fontEntity.ToString());
        }
    }
}
