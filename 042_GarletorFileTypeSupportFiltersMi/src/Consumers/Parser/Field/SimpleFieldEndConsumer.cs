/*
 * Finishes a simple field on an end or empty tag. It builds the field's placeholder tag, then pops
 * and merges the field state pushed by SimpleFieldBeginConsumer.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using Core.Infrastructure.MarkupReader;
    using Extensions;
    using Services;
    using Services.Field.PlaceholderBuilders;

    internal class SimpleFieldEndConsumer
    {
        private readonly FieldTagBuilder _fieldTagBuilder;
        private readonly NestingContextsService _nestingContextsService;

        public SimpleFieldEndConsumer(
            FieldTagBuilder fieldTagBuilder,
            NestingContextsService nestingContextsService)
        {
            _fieldTagBuilder = fieldTagBuilder;
            _nestingContextsService = nestingContextsService;
        }

        public void Consume(Entity entity)
        {
            if (!CanConsume(entity))
            {
                return;
            }

            ProcessEndField();
        }

        private bool CanConsume(Entity entity)
        {
            return entity.IsEndOrEmptyTagSimpleField();
        }

        private void ProcessEndField()
        {
            // The placeholder is built before the pop, while this field's state is still on top of
            // the nesting stack.
            _fieldTagBuilder.BuildPlaceholderTag();
            _nestingContextsService.PopAndMergeFieldState();
        }
    }
}
