/*
 * Passes every wps:wsp entity straight to ShapeConsumer.Consume without touching the handled flag.
 * ShapeDispatchRoute matches the same name, but it sets that flag and dispatches instead.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ShapeRoute : IRoute<Entity>
	{
		private readonly ShapeConsumer _shapeConsumer;

		public ShapeRoute(ShapeConsumer shapeConsumer)
		{
			_shapeConsumer = shapeConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "wps:wsp";
		}

		public void Handle(Entity entity)
		{
			_shapeConsumer.Consume(entity);
		}
	}
}
