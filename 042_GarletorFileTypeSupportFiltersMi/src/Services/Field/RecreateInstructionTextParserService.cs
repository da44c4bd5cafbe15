using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// Builds the instruction text of a field again with its translatable parts taken out: each
    /// part becomes a sub-paragraph, and the instruction text names the sub-paragraph in its place,
    /// so the writer can put the translation there.
    /// </summary>
    internal class RecreateInstructionTextParserService
    {
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;
        private readonly InstrTextUpdateStrategyFactory _instrTextUpdateStrategyFactory;
        private readonly EntityConversionService _entityConversionService;

        public RecreateInstructionTextParserService(GenericInstructionTextProcessor genericInstructionTextProcessor,
            InstrTextUpdateStrategyFactory instrTextUpdateStrategyFactory, EntityConversionService entityConversionService)
        {
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
            _instrTextUpdateStrategyFactory = instrTextUpdateStrategyFactory;
            _entityConversionService = entityConversionService;
        }

        /// <summary>
        /// The instruction text as it is to be kept; the same text when it has nothing to
        /// translate.
        /// </summary>
        public virtual string RecreateInstructionText(string instructionText, string fieldPlaceholderId,
            InstructionTextFeatures instructionTextFeatures, bool isComplexField)
        {
            var text = _entityConversionService.ForwardEntityConversion(instructionText ?? string.Empty);
            var tokens = _genericInstructionTextProcessor.ExtractFieldTokens(text) ?? new System.Collections.Generic.List<FieldToken>();
            var fieldType = instructionTextFeatures.FieldName;
            if (string.IsNullOrEmpty(fieldType) && tokens.Count > 0)
            {
                fieldType = tokens.Find(token => token.Type != FieldTokenType.SpaceToken)?.Value ?? string.Empty;
            }

            var strategy = isComplexField
                ? _instrTextUpdateStrategyFactory.SelectStrategyForComplexFields(fieldType)
                : _instrTextUpdateStrategyFactory.SelectStrategyForSimpleFields(fieldType);

            return strategy.UpdateInstructionText(new
            {
                InstructionText = text,
                FieldType = fieldType,
                FieldPlaceholderId = fieldPlaceholderId,
                CurrentInstructionTextFeatures = instructionTextFeatures
            });
        }
    }
}
