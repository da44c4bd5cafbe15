/*
 * Changes how the base symbol placeholder writer emits a found placeholder for reference content.
 * Both overrides take the symbol from the placeholder tag's TagContent. In a normal paragraph, any
 * formatting is written first and the content is then transformed into a symbol. In a DrawingML
 * paragraph, the formatting and a text tag built from the raw content are written together in one
 * WriteMultiple call. The constructor only forwards its dependencies to the base class.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class ReferenceContentSymbolPlaceholderConsumer : SymbolPlaceholderConsumer
    {
        public ReferenceContentSymbolPlaceholderConsumer(DocxWriterContext docxWriterContext, Func<TextWriter> writer,
            FormattingService formattingService, DrawingFormattingService drawingFormattingService,
            DrawingFormattingMappingService drawingFormattingMappingService, ParseStringToEntitiesService parseStringToEntitiesService,
            PlaceholderContentFormattingService placeholderContentFormattingService)
            :
            base(docxWriterContext, writer, formattingService, drawingFormattingService, drawingFormattingMappingService, parseStringToEntitiesService, placeholderContentFormattingService)
        { }
        protected override void WriteSymbol(PlaceholderFound placeholder, TextWriter writer)
        {
            // Formatting is handled before the symbol text reaches the writer passed in; this call
            // receives only the placeholder, not that writer.
            WriteFormattingsIfExists(placeholder);
            writer.Write(TransformPlaceholderToSymbol(placeholder.Tag.TagProperties.TagContent));
        }

        protected override void WriteSymbolInDrawingMLParagraph(PlaceholderFound placeholder, TextWriter writer)
        {
            // Here the content is wrapped in a text tag as it stands rather than transformed into
            // a symbol, and any formatting precedes it in the same call, with null passed as
            // GetFormattingIfExists' second argument.
            writer.WriteMultiple(GetFormattingIfExists(placeholder, null), CreateTextTag(placeholder.Tag.TagProperties.TagContent));
        }
    }
}
