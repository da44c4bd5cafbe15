/*
 * Hands every w:drawing entity, whatever its tag kind, directly to DrawingConsumer without any
 * checks.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class DrawingRoute : IRoute<Entity>
	{
		private readonly DrawingConsumer _drawingConsumer;

		public DrawingRoute(DrawingConsumer drawingConsumer)
		{
			_drawingConsumer = drawingConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:drawing";
		}

		public void Handle(Entity entity)
		{
			_drawingConsumer.Consume(entity);
		}
	}
}
