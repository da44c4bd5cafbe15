/*
 * Passes every wpg:grpSp entity, of any entity type, straight to the group-shape consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GroupShapeRoute : IRoute<Entity>
    {
        private readonly GroupShapeConsumer _groupShapeConsumer;

        public GroupShapeRoute(GroupShapeConsumer groupShapeConsumer)
        {
            _groupShapeConsumer = groupShapeConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "wpg:grpSp";
        }

        public void Handle(Entity entity)
        {
            // The parser context is not marked handled by this route.
            _groupShapeConsumer.Consume(entity);
        }
    }
}
