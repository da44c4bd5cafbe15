/*
 * Forwards each entity named pic:pic to the picture consumer. It ignores all other names and does
 * not mark the entity handled in the parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class PictureRoute
	{
		private readonly PictureConsumer _pictureConsumer;

		public PictureRoute(PictureConsumer pictureConsumer)
		{
			_pictureConsumer = pictureConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "pic:pic")
			{
				return;
			}

			_pictureConsumer.Consume(entity);
		}
	}
}
