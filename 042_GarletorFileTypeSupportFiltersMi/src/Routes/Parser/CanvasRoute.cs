/*
 * Passes every wpc:wpc entity, opening or closing tag, to CanvasConsumer without marking it
 * handled on any parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CanvasRoute : IRoute<Entity>
	{
		private readonly CanvasConsumer _canvasConsumer;

		public CanvasRoute(CanvasConsumer canvasConsumer)
		{
			_canvasConsumer = canvasConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// Uses the same name test as CanvasDispatchRoute, which does the marking and
			// dispatching.
			return entity.Name == "wpc:wpc";
		}

		public void Handle(Entity entity)
		{
			_canvasConsumer.Consume(entity);
		}
	}
}
