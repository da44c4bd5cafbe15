/*
 * Hands each "w:pict" element to OldPictureConsumer and does nothing else. OldPictureDispatchRoute
 * uses the same name check, so changing it in only one place makes the two routes select different
 * elements.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    // Old pictures will be contained inside "w:pict" elements.
    internal class OldPictureRoute : IRoute<Entity>
    {
        private readonly OldPictureConsumer _oldPictureConsumer;

        public OldPictureRoute(OldPictureConsumer oldPictureConsumer)
        {
            _oldPictureConsumer = oldPictureConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:pict";
        }

        /// <summary>
        /// Whatever the consumer does with the entity is the whole effect of this route.
        /// </summary>
        public void Handle(Entity entity)
        {
            _oldPictureConsumer.Consume(entity);
        }
    }
}
