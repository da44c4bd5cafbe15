/*
 * Writes plain text inside a DrawingML shape as a complete text run. The text is first converted
 * back to its document form with DocxTextConversionService. The run is wrapped in the run and text
 * tags from DrawingMLConstants, with any current drawing formatting placed before the text tag.
 * Text that converts to an empty string produces no output.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.DrawingML
{
    class DrawingTextRunConsumer
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly DrawingFormattingService _drawingFormattingService;

        public DrawingTextRunConsumer(
            Func<TextWriter> writer,
            DocxTextConversionService docxTextConversionService, DrawingFormattingService drawingFormattingService)
        {
            _writerFactory = writer;
            _docxTextConversionService = docxTextConversionService;
            _drawingFormattingService = drawingFormattingService;
        }

        /// <summary>
        /// Writes the text of a found text element using the same path as the raw-string overload.
        /// </summary>
        public virtual void Consume(TextFound textFound)
        {
            string source = textFound.Text.Properties.Text;
            WriteTextAfterBackwardConversion(source);
        }

        public virtual void Consume(string text)
        {
            WriteTextAfterBackwardConversion(text);
        }

        /// <summary>
        /// The empty check runs after conversion, so text that the conversion reduces to nothing is
        /// skipped too. No writer is requested in that case.
        /// </summary>
        private void WriteTextAfterBackwardConversion(string text)
        {
            string convertedText = _docxTextConversionService.ConvertBackward(text);
            if (convertedText == string.Empty)
            {
                return;
            }

            var writer = _writerFactory();
            // The formatting comes from the drawing formatting service on every call, so each run
            // carries whatever formatting that service returns at the time of writing.
            writer.WriteMultiple(
                DrawingMLConstants.TextRunStartTag,
                _drawingFormattingService.GetFormattingIfExists(null),
                DrawingMLConstants.TextStartTag,
                convertedText,
                DrawingMLConstants.TextEndTag,
                DrawingMLConstants.TextRunEndTag);
        }
    }
}
