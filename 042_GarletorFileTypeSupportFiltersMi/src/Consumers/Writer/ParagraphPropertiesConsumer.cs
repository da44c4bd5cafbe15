/*
 * Writes a paragraph unit's stored paragraph formatting back out as markup. Consume reads the
 * "ParagraphFormatting" metadata from the unit's default context and skips units that have none.
 * Otherwise it passes the metadata to ParagraphFormattingService together with either the
 * DrawingML formatting service or the ordinary formatting service, chosen by whether the unit is a
 * drawing paragraph. The resulting string goes to whatever TextWriter the factory returns at that
 * moment.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class ParagraphPropertiesConsumer
    {
        /// <summary>
        /// The factory is invoked on every write rather than once in the constructor, so output
        /// lands in the writer that is current when Consume runs.
        /// </summary>
        private readonly Func<TextWriter> _writerFactory;
        private readonly ParagraphFormattingService _paragraphFormattingService;
        private readonly FormattingService _formattingService;
        private readonly DrawingFormattingService _drawingFormattingService;

        public ParagraphPropertiesConsumer(Func<TextWriter> writerFactory, ParagraphFormattingService paragraphFormattingService,
            FormattingService formattingService, DrawingFormattingService drawingFormattingService)
        {
            _writerFactory = writerFactory;
            _paragraphFormattingService = paragraphFormattingService;
            _formattingService = formattingService;
            _drawingFormattingService = drawingFormattingService;
        }

        public void Consume(IParagraphUnit paragraphUnit)
        {
            // CanConsume reads the same metadata as the next line, so paragraphProperties below is
            // known to be non-null.
            if (!CanConsume(paragraphUnit))
            {
                return;
            }

            var paragraphProperties = paragraphUnit.DefaultContext().GetMetaData("ParagraphFormatting");
            // Drawing paragraphs take the DrawingML formatting service and return early; every
            // other unit falls through to the ordinary formatting service.
            if (paragraphUnit.IsDrawingParagraphUnit())
            {
                var contentWithParagraphProperties = _paragraphFormattingService
                    .ProcessParagraphFormatting(_drawingFormattingService, paragraphProperties);
                _writerFactory().Write(contentWithParagraphProperties);
                return;
            }

            var tagWithFormatting = _paragraphFormattingService.ProcessParagraphFormatting(_formattingService, paragraphProperties);
            _writerFactory().Write(tagWithFormatting);
        }

        /// <summary>
        /// True only when the default context carries "ParagraphFormatting" metadata; a unit
        /// without it writes nothing at all.
        /// </summary>
        private bool CanConsume(IParagraphUnit paragraphUnit)
        {
            var defaultContext = paragraphUnit.DefaultContext();
            var paragraphProperties = defaultContext.GetMetaData("ParagraphFormatting");
            return paragraphProperties != null;
        }
    }
}
