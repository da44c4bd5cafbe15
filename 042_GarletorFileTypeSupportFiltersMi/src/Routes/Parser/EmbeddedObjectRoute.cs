/*
 * Hands every w:object entity, whatever its tag kind, straight to EmbeddedObjectConsumer without
 * any checks or context changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class EmbeddedObjectRoute : IRoute<Entity>
	{
		private readonly EmbeddedObjectConsumer _embeddedObjectConsumer;

		public EmbeddedObjectRoute(EmbeddedObjectConsumer embeddedObjectConsumer)
		{
			_embeddedObjectConsumer = embeddedObjectConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:object";
		}

		public void Handle(Entity entity)
		{
			_embeddedObjectConsumer.Consume(entity);
		}
	}
}
