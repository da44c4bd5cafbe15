/*
 * Rebuilds the start section of a user information field for the written document. It gathers the
 * paragraph units whose InstructionTextGuid metadata equals the guid on the placeholder's tag, and
 * joins their target text. That text replaces the guid inside the updated instruction text. The
 * original and the resulting instruction texts are then converted backward, and the generic
 * processor swaps one for the other inside the start section. The matching units are returned with
 * the start section, whether or not a substitution took place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    /// <summary>
    /// A user information field (USERNAME "name") shows the text its instruction sets. That text
    /// was translated as the field's result; the parser left the field's guid in its place in the
    /// instruction text, and the translated result is put there.
    /// </summary>
    internal class UserInfoFieldInstrTextProcessor
    {
        private readonly FieldWriterContext _fieldWriterContext;
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public UserInfoFieldInstrTextProcessor(FieldWriterContext fieldWriterContext, GenericInstructionTextProcessor genericInstructionTextProcessor,
            ActiveContentParagraphService activeContentParagraphService, SymbolConversionService symbolConversionService,
            DocxTextConversionService docxTextConversionService)
        {
            _fieldWriterContext = fieldWriterContext;
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
            _activeContentParagraphService = activeContentParagraphService;
            _symbolConversionService = symbolConversionService;
            _docxTextConversionService = docxTextConversionService;
        }

        /// <summary>
        /// Entry point for one field placeholder; the result pairs the start section (new or
        /// untouched) with the units that belong to the field.
        /// </summary>
        public virtual ComplexFieldStartContentFeatures ProcessFieldsInstructionText(ComplexFieldPlaceholderFound placeholderFound)
        {
            var tagProperties = placeholderFound.Tag.TagProperties;
            var instructionTextGuid = tagProperties.GetMetaData("InstructionTextGuid");
            // Every unit with the same guid belongs to this field; there can be several, and their
            // target texts are later joined in the order this list keeps.
            var fieldSubParagraphs = _fieldWriterContext.ParagraphUnits
                .Where(paragraphUnit => paragraphUnit.GetDefaultContextMetadata("InstructionTextGuid") == instructionTextGuid).ToList();
            var updatedInstructionText = placeholderFound.UpdatedInstructionText;
            // With no guid, no matching unit or no updated instruction text there is nothing to
            // put in, so the start section goes back unchanged, still with whatever units matched.
            if (string.IsNullOrEmpty(instructionTextGuid) || fieldSubParagraphs.Count == 0 || string.IsNullOrEmpty(updatedInstructionText))
            {
                return new ComplexFieldStartContentFeatures(placeholderFound.StartSection, fieldSubParagraphs);
            }

            // Every occurrence of the guid is replaced. For example, with guid G, updated text
            // USERNAME G and joined target New Name, this gives USERNAME "New Name".
            var targetInstructionText = updatedInstructionText.Replace(instructionTextGuid, ConcatenateSubParagraphsText(fieldSubParagraphs));
            // The source looked for is the original InstructionText, not the updated one, and both
            // it and the target pass through ConvertBackward so they are compared in the same
            // converted form.
            var startSection = _genericInstructionTextProcessor.ReplaceSourceWithTargetInInstructionText(placeholderFound.StartSection,
                _docxTextConversionService.ConvertBackward(placeholderFound.InstructionText), _docxTextConversionService.ConvertBackward(targetInstructionText));
            return new ComplexFieldStartContentFeatures(startSection, fieldSubParagraphs);
        }

        /// <summary>
        /// The translated text of the field's result.
        /// </summary>
        protected virtual string ConcatenateSubParagraphsText(List<IParagraphUnit> fieldSubParagraphs)
        {
            var textBuilder = new StringBuilder();
            foreach (var subParagraph in fieldSubParagraphs)
            {
                // Each unit is first resolved to its active paragraph, and the symbol conversion
                // service supplies that paragraph's target text; texts are appended with no
                // separator between them.
                textBuilder.Append(_symbolConversionService.GetSubParagraphTargetText(_activeContentParagraphService.GetActiveParagraph(subParagraph)));
            }

            // Quoting is decided once for the whole joined text, not for each unit.
            return AddQuotesIfNecessary(textBuilder);
        }

        /// <summary>
        /// A text with spaces (or none at all) is one argument only within quotes; quotes in it
        /// are escaped.
        /// </summary>
        protected string AddQuotesIfNecessary(StringBuilder textBuilder)
        {
            // Quotes are escaped before the whitespace check: ab"c becomes ab\"c and, having no
            // whitespace, is returned bare.
            var text = textBuilder.ToString().Replace("\"", "\\\"");
            // a b becomes "a b", and an empty text becomes a pair of quotes, so the field still
            // gets one argument.
            return text.Length == 0 || text.Any(char.IsWhiteSpace) ? "\"" + text + "\"" : text;
        }
    }
}
