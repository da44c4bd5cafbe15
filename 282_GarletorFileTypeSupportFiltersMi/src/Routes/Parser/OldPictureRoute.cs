/*
 * Sends each "w:pict" entity to the old-picture consumer; other entities are ignored, and nothing
 * is marked handled here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class OldPictureRoute
	{
		private readonly OldPictureConsumer _oldPictureConsumer;

		public OldPictureRoute(OldPictureConsumer oldPictureConsumer)
		{
			_oldPictureConsumer = oldPictureConsumer;
		}

		public virtual void Handle(Entity entity)
		{
			if (entity.Name == "w:pict")
			{
				_oldPictureConsumer.Consume(entity);
			}
		}
	}
}
