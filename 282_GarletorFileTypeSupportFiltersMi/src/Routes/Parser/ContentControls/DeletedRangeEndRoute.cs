/*
 * Sends every w:customXmlDelRangeEnd entity that is not an end tag to the deleted run content
 * consumer; all other entities are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class DeletedRangeEndRoute
    {
        private readonly DeletedRunContentConsumer _deletedRunContentConsumer;

        public DeletedRangeEndRoute(DeletedRunContentConsumer deletedRunContentConsumer)
        {
            _deletedRunContentConsumer = deletedRunContentConsumer;
        }

        public void Handle(Entity entity)
        {
            // Skipping end tags means a paired element reaches the consumer only once, on its
            // opening entity.
            if (entity.Name != "w:customXmlDelRangeEnd" || entity.EntityType == EntityType.EndTag)
            {
                return;
            }

            _deletedRunContentConsumer.Consume(entity);
        }
    }
}
