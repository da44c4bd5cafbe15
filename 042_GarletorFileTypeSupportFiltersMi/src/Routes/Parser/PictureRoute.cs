/*
 * Passes every pic:pic element straight to the picture consumer, with no further conditions.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class PictureRoute : IRoute<Entity>
    {
        private readonly PictureConsumer _pictureConsumer;

        public PictureRoute(PictureConsumer pictureConsumer)
        {
            _pictureConsumer = pictureConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "pic:pic";
        }

        public void Handle(Entity entity)
        {
            // Unlike the dispatch routes, nothing is set on a parser context here; the consumer
            // receives the whole entity.
            _pictureConsumer.Consume(entity);
        }
    }
}
