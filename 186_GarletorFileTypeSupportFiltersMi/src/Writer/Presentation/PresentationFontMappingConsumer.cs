/*
 * Everything but output is inherited from PowerPointFontMappingConsumerBase, which receives the
 * font mapping context, the PowerPoint writer context and the font mapping service. This subclass
 * supplies only the write step and sends each font entity as text to the presentation markup
 * writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationFontMappingConsumer : PowerPointFontMappingConsumerBase
    {
        private readonly PresentationWriterContext _presentationWriterContext;

        public PresentationFontMappingConsumer(FontMappingContext fontMappingContext, PresentationWriterContext presentationWriterContext, PowerPointWriterContext pointWriterContext, FontMappingService fontMappingService) : base(fontMappingContext, pointWriterContext, fontMappingService)
        {
            _presentationWriterContext = presentationWriterContext;
        }

        protected override void WriteFontEntity(Entity fontEntity)
        {
            // A null font entity produces no output rather than an exception.
            if (fontEntity == null)
            {
                return;
            }

            _presentationWriterContext.MarkupWriter.Write(fontEntity.ToString());
        }
    }
}
