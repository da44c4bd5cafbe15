/*
 * Hands each w:customXmlInsRangeStart entity, other than its end tag, to the inserted run content
 * consumer; anything else returns immediately.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class InsertedRangeStartRoute
    {
        private readonly InsertedRunContentConsumer _insertedRunContentConsumer;

        public InsertedRangeStartRoute(InsertedRunContentConsumer insertedRunContentConsumer)
        {
            _insertedRunContentConsumer = insertedRunContentConsumer;
        }

        public void Handle(Entity entity)
        {
            // Because end tags return early, the consumer gets only the opening entity of a paired
            // element.
            if (entity.Name != "w:customXmlInsRangeStart" || entity.EntityType == EntityType.EndTag)
            {
                return;
            }

            _insertedRunContentConsumer.Consume(entity);
        }
    }
}
