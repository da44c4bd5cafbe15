/*
 * Sends inserted-content and move-to tracked-change entities to the InsertedRunContentConsumer.
 * The route does not call SetEntityHandled itself.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class InsertedRunContentRoute : IRoute<Entity>
    {
        private readonly InsertedRunContentConsumer _insertedRunContentConsumer;

        public InsertedRunContentRoute(InsertedRunContentConsumer insertedRunContentConsumer)
        {
            _insertedRunContentConsumer = insertedRunContentConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Two names are accepted, the inserted entity and the move-to tracked change, and both
            // take the same consumer path.
            return entity.Name == EntityName.Inserted || entity.Name == EntityName.TrackedChange.MoveTo;
        }

        public void Handle(Entity insertEntity)
        {
            _insertedRunContentConsumer.Consume(insertEntity);
        }
    }
}
