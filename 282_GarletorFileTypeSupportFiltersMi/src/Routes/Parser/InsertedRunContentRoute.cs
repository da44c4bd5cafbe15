/*
 * Forwards every w:ins or w:moveTo entity, of any entity type, to InsertedRunContentConsumer and
 * ignores other names. Setting the handled flag is left to InsertedRunContentDispatchRoute, which
 * matches the same pair of names.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class InsertedRunContentRoute
    {
        private readonly InsertedRunContentConsumer _insertedRunContentConsumer;

        public InsertedRunContentRoute(InsertedRunContentConsumer insertedRunContentConsumer)
        {
            _insertedRunContentConsumer = insertedRunContentConsumer;
        }
        
        public void Handle(Entity insertEntity)
        {
            if (insertEntity.Name != "w:ins" && insertEntity.Name != "w:moveTo")
            {
                return;
            }
            _insertedRunContentConsumer.Consume(insertEntity);
        }
    }
}
