/*
 * Sends every w:del and w:moveFrom entity, whatever its tag kind, straight to
 * DeletedRunContentConsumer. This route does no marker counting and no handled marking.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class DeletedRunContentRoute : IRoute<Entity>
	{
		private readonly DeletedRunContentConsumer _deletedRunContentConsumer;

		public DeletedRunContentRoute(DeletedRunContentConsumer deletedRunContentConsumer)
		{
			_deletedRunContentConsumer = deletedRunContentConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:del" ||
				   entity.Name == "w:moveFrom";
		}

		public void Handle(Entity entity)
		{
			_deletedRunContentConsumer.Consume(entity);
		}
	}
}
