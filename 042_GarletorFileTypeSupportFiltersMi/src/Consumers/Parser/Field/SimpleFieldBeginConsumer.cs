/*
 * Opens a new simple-field context when a start or empty simple-field tag arrives. If other fields
 * are already open, it first exits containers back to the dummy tag pair and flushes the extracted
 * content before the tag. It then reinitializes the current field context, pushes the field state
 * and makes the dummy tag pair the current container. It also records the relationship file being
 * parsed and stores the tag and its instruction text on the new field. SimpleFieldEndConsumer
 * later pops the state pushed here.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using Context.Field;
    using Core.Context;
    using Core.Infrastructure.MarkupReader;
    using Extensions;
    using Services;
    using Services.Field;
    using Routes.DispatchConfiguration.Field;

    internal class SimpleFieldBeginConsumer
    {
        private readonly SimpleFieldParserContext _simpleFieldParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly FieldInnerContentServiceFactory _fieldInnerContentServiceFactory;
        private readonly NestingContextsService _nestingContextsService;
        private readonly FieldProcessingService _fieldProcessingService;
        private readonly DummyContainerService _dummyContainerService;

        public SimpleFieldBeginConsumer(
            SimpleFieldParserContext simpleFieldParserContext,
            RelationshipParserContext relationshipParserContext,
            FieldInnerContentServiceFactory fieldInnerContentServiceFactory,
            NestingContextsService nestingContextsService,
            FieldProcessingService fieldProcessingService,
            DummyContainerService dummyContainerService)
        {
            _simpleFieldParserContext = simpleFieldParserContext;
            _relationshipParserContext = relationshipParserContext;
            _fieldInnerContentServiceFactory = fieldInnerContentServiceFactory;
            _nestingContextsService = nestingContextsService;
            _fieldProcessingService = fieldProcessingService;
            _dummyContainerService = dummyContainerService;
        }

        public void Consume(Entity entity)
        {
            if (!CanConsume(entity))
            {
                return;
            }

            if (entity.IsEmptyOfSimpleField())
            {
                // This consumer only ever sets the flag to true and never clears it.
                _simpleFieldParserContext.FieldContextProperties.IsEmptyTagField = true;
            }

            // The flush runs before InitializeCurrentFieldContext, so it still sees the
            // inner-field count from before the new field starts.
            InsertContentExtractedBeforeInitializingNewField();

            _simpleFieldParserContext.RemoveNextFieldBeginTag();
            _simpleFieldParserContext.InitializeCurrentFieldContext();
            // Each push here is matched by PopAndMergeFieldState in SimpleFieldEndConsumer. An
            // empty tag passes through both consumers, so its push and pop stay balanced.
            _nestingContextsService.PushFieldState();
            _dummyContainerService.SetDummyTagPairAsCurrentContainer();

            // The field keeps the relationship file name in effect when its tag was reached.
            _simpleFieldParserContext.CurrentFieldFileName = _relationshipParserContext.CurrentParsedRelationshipFileName;
            _simpleFieldParserContext.CurrentField.AddSimpleFieldTag(entity);

            _fieldProcessingService.AddInstructionText(entity);
        }

        private bool CanConsume(Entity entity)
        {
            return entity.IsStartOrEmptyTagSimpleField();
        }

        private void InsertContentExtractedBeforeInitializingNewField()
        {
            // A count of zero or less means no field is open yet, so there is no extracted content
            // to flush.
            if (_simpleFieldParserContext.FieldContextProperties.NumberOfInnerFields <= 0)
            {
                return;
            }

            _dummyContainerService.ExitContainersUntilDummyTagPair();

            // The predicate makes simple-field start or empty tags the anchor for inserting the
            // extracted content.
            _fieldInnerContentServiceFactory.Current.InsertExtractedContentBefore(
                x => x.IsStartOrEmptyTagSimpleField());
        }
    }
}
