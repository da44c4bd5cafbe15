using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    /// <summary>
    /// Puts the translations of the texts taken out of a field's instruction text back into it:
    /// the instruction text kept for the field names each sub-paragraph in the place of its text.
    /// </summary>
    internal class ReplaceSourceWithTargetInInstructionTextService
    {
        private readonly FieldWriterContext _fieldWriterContext;
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public ReplaceSourceWithTargetInInstructionTextService(FieldWriterContext fieldWriterContext,
            GenericInstructionTextProcessor genericInstructionTextProcessor, ParagraphTextConversionService paragraphTextConversionService,
            DocxTextConversionService docxTextConversionService)
        {
            _fieldWriterContext = fieldWriterContext;
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
            _paragraphTextConversionService = paragraphTextConversionService;
            _docxTextConversionService = docxTextConversionService;
        }

        /// <summary>
        /// The sub-paragraphs taken out of the field's instruction text.
        /// </summary>
        public virtual IList<IParagraphUnit> GetParagraphUnits(IFieldPlaceholderFound placeholder, string fieldName)
        {
            return _fieldWriterContext.GetSubParagraphsForTagId(placeholder.TagId);
        }

        /// <summary>
        /// The instruction text (as text, not markup) with each sub-paragraph's translation in its
        /// place.
        /// </summary>
        public virtual string GetTargetInstructionText(IFieldPlaceholderFound placeholder, string instructionText)
        {
            var targetInstructionText = instructionText ?? string.Empty;
            foreach (var paragraphUnit in GetParagraphUnits(placeholder, placeholder.FieldName))
            {
                var paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;
                var targetText = _paragraphTextConversionService.BackwardEntityConversionForInstructionText(paragraphUnit);
                targetInstructionText = targetInstructionText.Replace(paragraphUnitId, EscapeQuotes(targetText));
            }

            return targetInstructionText;
        }

        /// <summary>
        /// The start section of a complex field with the translated instruction text.
        /// </summary>
        public virtual string UpdateComplexFieldStartSection(ComplexFieldPlaceholderFound placeholder)
        {
            var updatedInstructionText = placeholder.UpdatedInstructionText;
            if (string.IsNullOrEmpty(updatedInstructionText) || string.IsNullOrEmpty(placeholder.InstructionText))
            {
                return placeholder.StartSection;
            }

            var targetInstructionText = GetTargetInstructionText(placeholder, updatedInstructionText);
            return _genericInstructionTextProcessor.ReplaceSourceWithTargetInInstructionText(placeholder.StartSection,
                _docxTextConversionService.ConvertBackward(placeholder.InstructionText), _docxTextConversionService.ConvertBackward(targetInstructionText));
        }

        private static string EscapeQuotes(string text)
        {
            return (text ?? string.Empty).Replace("\"", "\\\"");
        }
    }
}
