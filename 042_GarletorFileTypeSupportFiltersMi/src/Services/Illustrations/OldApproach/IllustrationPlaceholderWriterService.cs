/*
 * Writes an illustration whose markup was kept whole in its placeholder metadata. When that
 * metadata is missing or empty, nothing is written. Each sub-paragraph id found in the markup is
 * replaced by the target text of that paragraph, converted for use inside an attribute value. For
 * example, descr="ID" with the translation "Chart of sales" becomes descr="Chart of sales". The
 * result is wrapped in a w:r element, after any formatting in effect.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach
{
    /// <summary>
    /// Writes an illustration kept whole in its placeholder ("IllustrationPlaceholderContent"):
    /// its markup as it was read, in a run with the formatting in effect, with the translations of
    /// its texts (alternative title and description) in place of the sub-paragraph ids that stand
    /// for them in the markup.
    /// </summary>
    internal class IllustrationPlaceholderWriterService
    {
        /// <summary>
        /// This key must match the one the placeholder factory stores the markup under, or Write
        /// finds nothing and writes nothing.
        /// </summary>
        private const string IllustrationPlaceholderContentKey = "IllustrationPlaceholderContent";

        private readonly Func<TextWriter> _writer;
        private readonly FormattingService _formattingService;
        private readonly IllustrationWriterContext _illustrationWriterContext;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public IllustrationPlaceholderWriterService(Func<TextWriter> writer, FormattingService formattingService,
            IllustrationWriterContext illustrationWriterContext, ActiveContentParagraphService activeContentParagraphService,
            SymbolConversionService symbolConversionService, DocxTextConversionService docxTextConversionService)
        {
            _writer = writer;
            _formattingService = formattingService;
            _illustrationWriterContext = illustrationWriterContext;
            _activeContentParagraphService = activeContentParagraphService;
            _symbolConversionService = symbolConversionService;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual void Write(IPlaceholderTag illustrationPlaceholder)
        {
            var markup = illustrationPlaceholder.Properties.GetMetaData(IllustrationPlaceholderContentKey);
            if (string.IsNullOrEmpty(markup))
            {
                return;
            }

            foreach (var paragraphUnit in _illustrationWriterContext.ParagraphUnits)
            {
                var paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;
                // This is a plain substring test. Paragraph units whose id is absent are skipped.
                if (!markup.Contains(paragraphUnitId))
                {
                    continue;
                }

                var text = _symbolConversionService.GetSubParagraphTargetText(_activeContentParagraphService.GetActiveParagraph(paragraphUnit));
                // Replace swaps every occurrence, so an id placed in both title and o:title
                // receives the same translation.
                markup = markup.Replace(paragraphUnitId, _docxTextConversionService.ConvertBackwardForAttributeValue(text));
            }

            var writer = _writer();
            writer.Write("<w:r>");
            // Any run properties in effect are written before the illustration markup, inside the
            // same run.
            writer.Write(_formattingService.GetFormattingIfExist(false));
            writer.Write(markup);
            writer.Write("</w:r>");
        }
    }
}
