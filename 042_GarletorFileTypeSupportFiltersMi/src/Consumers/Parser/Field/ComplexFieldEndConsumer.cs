namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using Context;
    using Context.Field;
    using Core.Infrastructure.MarkupReader;
    using Services;
    using Services.Field;
    using Services.Field.PlaceholderBuilders;

    /// <summary>
    /// Ends a complex field when the run with its end mark is over: the field becomes its
    /// placeholder, and the enclosing field state is restored.
    /// </summary>
    internal class ComplexFieldEndConsumer
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly FieldProcessingService _fieldProcessingService;
        private readonly NestingContextsService _nestingContextsService;
        private readonly FieldTagBuilder _fieldTagBuilder;
        private readonly DocxParserContext _docxParserContext;

        public ComplexFieldEndConsumer(ComplexFieldParserContext complexFieldParserContext,
            FieldProcessingService fieldProcessingService,
            NestingContextsService nestingContextsService,
            FieldTagBuilder fieldTagBuilder,
            DocxParserContext docxParserContext)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _fieldProcessingService = fieldProcessingService;
            _nestingContextsService = nestingContextsService;
            _fieldTagBuilder = fieldTagBuilder;
            _docxParserContext = docxParserContext;
        }

        public void Consume(Entity entity)
        {
            if (entity.Name != "w:r" || !_complexFieldParserContext.CurrentField.ContainsRunWithFieldEnd())
            {
                return;
            }

            // A field without a separator has its instruction text split only now.
            if (!_complexFieldParserContext.CurrentField.IsTypeSectionOver)
            {
                _fieldProcessingService.InitializeFieldInstructionTokens();
            }

            _docxParserContext.RemoveAnyEmptyOpenedContentFormattingTagPairs();
            _fieldTagBuilder.BuildPlaceholderTag();
            _nestingContextsService.PopAndMergeFieldState();
        }
    }
}
