/*
 * Routes w:customXmlInsRangeEnd entities that are not end tags to the inserted run content
 * consumer; any other name, or an end tag of that name, is ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class InsertedRangeEndRoute
    {
        private readonly InsertedRunContentConsumer _insertedRunContentConsumer;

        public InsertedRangeEndRoute(InsertedRunContentConsumer insertedRunContentConsumer)
        {
            _insertedRunContentConsumer = insertedRunContentConsumer;
        }

        public void Handle(Entity entity)
        {
            // The end-tag check prevents a paired element from being consumed twice.
            if (entity.Name != "w:customXmlInsRangeEnd" || entity.EntityType == EntityType.EndTag)
            {
                return;
            }

            _insertedRunContentConsumer.Consume(entity);
        }
    }
}
