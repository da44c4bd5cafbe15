/*
 * Passes each entity recognised as a simple field to the simple field content consumer. This route
 * only selects entities and delegates; the consumer does the work.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class SimpleFieldContentRoute : IRoute<Entity>
    {
        private readonly SimpleFieldContentConsumer _simpleFieldContentConsumer;

        public SimpleFieldContentRoute(SimpleFieldContentConsumer simpleFieldContentConsumer)
        {
            _simpleFieldContentConsumer = simpleFieldContentConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching rests only on the IsSimpleField extension. Whether opening and closing tags
            // are both routed here depends on that extension.
            return entity.IsSimpleField();
        }

        public void Handle(Entity entity)
        {
            _simpleFieldContentConsumer.Consume(entity);
        }
    }
}
