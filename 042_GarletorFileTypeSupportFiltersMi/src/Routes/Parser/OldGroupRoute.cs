/*
 * Passes VML group entities straight to the OldGroupConsumer, with no handled flag or dispatch.
 * OldGroupDispatchRoute matches the same name and dispatches instead.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldGroupRoute : IRoute<Entity>
    {
        private readonly OldGroupConsumer _oldGroupConsumer;

        public OldGroupRoute(OldGroupConsumer oldGroupConsumer)
        {
            _oldGroupConsumer = oldGroupConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == EntityName.Vml.Group;
        }

        public void Handle(Entity entity)
        {
            _oldGroupConsumer.Consume(entity);
        }
    }
}
