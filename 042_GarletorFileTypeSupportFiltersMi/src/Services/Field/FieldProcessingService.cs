using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// The instruction text of the field being read, and whether its result is offered for
    /// translation.
    /// </summary>
    internal class FieldProcessingService
    {
        private readonly FieldParserContextFactory _fieldParserContextFactory;
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;

        public FieldProcessingService(FieldParserContextFactory fieldParserContextFactory, GenericInstructionTextProcessor genericInstructionTextProcessor)
        {
            _fieldParserContextFactory = fieldParserContextFactory;
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
        }

        /// <summary>
        /// A simple field carries its instruction text in its w:instr attribute.
        /// </summary>
        public virtual void AddInstructionText(Entity entity)
        {
            _fieldParserContextFactory.Context.CurrentInstructionTextFeatures.AppendInstructionText(FieldHelpers.GetSimpleFieldInstructionText(entity));
            InitializeFieldInstructionTokens();
        }

        /// <summary>
        /// Splits the instruction text read so far into tokens; the first one names the field.
        /// </summary>
        public virtual void InitializeFieldInstructionTokens()
        {
            var features = _fieldParserContextFactory.Context.CurrentInstructionTextFeatures;
            features.InstructionTokens = _genericInstructionTextProcessor.ExtractFieldTokens(features.InstructionText.ToString()) ?? new System.Collections.Generic.List<FieldToken>();
        }

        /// <summary>
        /// True when the result of the current field is kept as it is: it is hidden from
        /// translation (hidden or in a non-translatable style), Word computes it again (a page
        /// number, a date) or, for a simple field, it is not one whose result is extracted.
        /// </summary>
        public virtual bool ShouldNotAddInnerContentToField()
        {
            var context = _fieldParserContextFactory.Context;
            var field = context.CurrentField;
            if (field == null || field.HasNonTranslatableTypeSection)
            {
                return true;
            }

            var fieldName = field.InstructionTextFeatures.FieldName;
            if (context is SimpleFieldParserContext)
            {
                return !FieldConstants.PlaceholderWithContentExtracted.Contains(context.CurrentFieldNamesFromInstructionText[FieldNames.MainName], StringComparer.OrdinalIgnoreCase);
            }

            return FieldConstants.FieldsWithNonExtractableContent.Contains(fieldName, StringComparer.OrdinalIgnoreCase);
        }
    }
}
