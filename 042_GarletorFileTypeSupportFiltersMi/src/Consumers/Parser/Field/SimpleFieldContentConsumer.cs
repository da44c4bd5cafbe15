/*
 * Keeps the simple-field nesting counter and the root-end flag up to date for each simple-field
 * entity. The flag is computed before the counter changes: it is true only for an end tag read
 * while the counter is zero. Start tags raise the counter, and end tags lower it but never below
 * zero.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using Context.Field;
    using Core.Infrastructure.MarkupReader;
    using Extensions;

    internal class SimpleFieldContentConsumer
    {
        private readonly SimpleFieldParserContext _simpleFieldParserContext;

        public SimpleFieldContentConsumer(SimpleFieldParserContext simpleFieldParserContext)
        {
            _simpleFieldParserContext = simpleFieldParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            if (!CanConsume(entity))
            {
                return;
            }

            SetIfIsEndTagTypeOfRootField(entity);
            SetNumberOfInnerFields(entity);
        }

        private bool CanConsume(Entity entity)
        {
            return entity.IsSimpleField();
        }

        private void SetIfIsEndTagTypeOfRootField(Entity entity)
        {
            // Unlike the complex-field version, this flag is reassigned for every simple-field
            // entity, so a following start tag resets it to false.
            _simpleFieldParserContext.FieldContextProperties.IsEndTagTypeParsedForRootField =
                entity.IsEndOfSimpleField() && _simpleFieldParserContext.FieldContextProperties.NumberOfInnerFields == 0;
        }

        private void SetNumberOfInnerFields(Entity entity)
        {
            if (entity.IsStartOfSimpleField())
            {
                _simpleFieldParserContext.FieldContextProperties.NumberOfInnerFields++;
            }

            if (!entity.IsEndOfSimpleField())
            {
                return;
            }

            // For example, with the counter at 0, an end leaves it at 0 and the flag above reads
            // true. With the counter at 2, the end reads false and leaves 1.
            if (_simpleFieldParserContext.FieldContextProperties.NumberOfInnerFields > 0)
            {
                _simpleFieldParserContext.FieldContextProperties.NumberOfInnerFields--;
            }
        }
    }
}
