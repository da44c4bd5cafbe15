/*
 * Writes a DrawingML line break element, a:br, to the output, carrying whatever formatting the
 * drawing formatting service reports. Each Consume call asks that service for formatting, wraps
 * the result inside the a:br tag through the tag builder, and writes the string.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.DrawingML
{
    internal class DrawingBreakConsumer
    {
        /// <summary>
        /// Invoked on every Consume rather than once in the constructor, so each break goes to
        /// whichever writer the factory returns at that moment.
        /// </summary>
        private readonly Func<TextWriter> _writerFactory;
        private readonly DrawingFormattingService _drawingFormattingService;
        private readonly XmlTagBuilderService _xmlTagBuilderService;

        public DrawingBreakConsumer(Func<TextWriter> writerFactory,
            DrawingFormattingService drawingFormattingService,
            XmlTagBuilderService xmTagBuilderService)
        {
            _writerFactory = writerFactory;
            _drawingFormattingService = drawingFormattingService;
            _xmlTagBuilderService = xmTagBuilderService;
        }

        public virtual void Consume()
        {
            var formatting = _drawingFormattingService.GetFormattingIfExists(null);
            var tagWithAdditionalInnerContent = _xmlTagBuilderService.BuildTagWithInnerContent("a:br", formatting);

            _writerFactory().Write(tagWithAdditionalInnerContent);
        }
    }
}
