/*
 * Passes every wpg:wgp entity, of any entity type, straight to the group consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GroupRoute : IRoute<Entity>
    {
        private readonly GroupConsumer _groupConsumer;

        public GroupRoute(GroupConsumer groupConsumer)
        {
            _groupConsumer = groupConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "wpg:wgp";
        }

        public void Handle(Entity entity)
        {
            // The whole entity is passed on, not only its type, and the parser context is not
            // marked handled here.
            _groupConsumer.Consume(entity);
        }
    }
}
