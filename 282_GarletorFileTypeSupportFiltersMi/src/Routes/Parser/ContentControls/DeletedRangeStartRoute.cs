/*
 * Hands each w:customXmlDelRangeStart entity, other than its end tag, to the deleted run content
 * consumer and lets every other entity pass through untouched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class DeletedRangeStartRoute
    {
        private readonly DeletedRunContentConsumer _deletedRunContentConsumer;

        public DeletedRangeStartRoute(DeletedRunContentConsumer deletedRunContentConsumer)
        {
            _deletedRunContentConsumer = deletedRunContentConsumer;
        }

        public void Handle(Entity entity)
        {
            // End tags are filtered out, so the consumer sees an element pair only through its
            // opening entity.
            if (entity.Name != "w:customXmlDelRangeStart" || entity.EntityType == EntityType.EndTag)
            {
                return;
            }

            _deletedRunContentConsumer.Consume(entity);
        }
    }
}
