/*
 * Passes every w:del or w:moveFrom entity, of any entity type, to DeletedRunContentConsumer and
 * ignores other names. Setting the handled flag is left to DeletedRunContentDispatchRoute, which
 * matches the same pair of names.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class DeletedRunContentRoute
    {
        private readonly DeletedRunContentConsumer _deletedRunContentConsumer;

        public DeletedRunContentRoute(DeletedRunContentConsumer deletedRunContentConsumer)
        {
            _deletedRunContentConsumer = deletedRunContentConsumer;
        }
        
        public void Handle(Entity entity)
        {
            if (entity.Name != "w:del" && entity.Name != "w:moveFrom")
            {
                return;
            }
            _deletedRunContentConsumer.Consume(entity);
        }
    }
}
