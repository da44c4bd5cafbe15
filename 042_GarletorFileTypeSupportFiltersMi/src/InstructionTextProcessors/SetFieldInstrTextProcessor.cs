/*
 * Builds the text of a SET field's instruction from its translated sub-paragraphs, and otherwise
 * behaves as the user-info field processor it extends. Each sub-paragraph's active paragraph is
 * converted to target text, the pieces are joined with single spaces, and the joined result goes
 * through the inherited quoting step.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    internal class SetFieldInstrTextProcessor : UserInfoFieldInstrTextProcessor
    {
        /// <summary>
        /// The same service instances handed to the base constructor, kept here for use in the
        /// concatenation override.
        /// </summary>
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly SymbolConversionService _symbolConversionService;

        public SetFieldInstrTextProcessor(
            FieldWriterContext fieldWriterContext,
            GenericInstructionTextProcessor genericInstructionTextProcessor,
            ActiveContentParagraphService activeContentParagraphService,
            SymbolConversionService symbolConversionService,
            DocxTextConversionService docxTextConversionService)
            : base(
                  fieldWriterContext,
                  genericInstructionTextProcessor,
                  activeContentParagraphService,
                  symbolConversionService,
                  docxTextConversionService
                  )
        {
            _activeContentParagraphService = activeContentParagraphService;
            _symbolConversionService = symbolConversionService;
        }

        /// <summary>
        /// An empty list yields an empty builder, which is still passed to the quoting step.
        /// </summary>
        protected override string ConcatenateSubParagraphsText(List<IParagraphUnit> fieldSubParagraphs)
        {
            var textBuilder = new StringBuilder();
            for (int i = 0; i < fieldSubParagraphs.Count; i++)
            {
                var subParagraph = fieldSubParagraphs[i];
                var activeContentParagraph = _activeContentParagraphService.GetActiveParagraph(subParagraph);
                var subParagraphText = _symbolConversionService.GetSubParagraphTargetText(activeContentParagraph);
                // Adds a separator before every sub-paragraph except the first, so "A", "B", "C"
                // become "A B C" with no leading or trailing space.
                if (0 < i && i < fieldSubParagraphs.Count)
                {
                    textBuilder.Append(" ");
                }
                textBuilder.Append(subParagraphText);
            }
            return AddQuotesIfNecessary(textBuilder);
        }
    }
}
