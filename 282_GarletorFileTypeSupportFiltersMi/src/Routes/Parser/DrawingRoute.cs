/*
 * Passes each "w:drawing" entity to the drawing consumer and ignores every other entity; no
 * handled flag is set here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class DrawingRoute
	{
		private readonly DrawingConsumer _drawingConsumer;

		public DrawingRoute(DrawingConsumer drawingConsumer)
		{
			_drawingConsumer = drawingConsumer;
		}

		public virtual void Handle(Entity entity)
		{
			if (entity.Name == "w:drawing")
			{
				_drawingConsumer.Consume(entity);
			}
		}
	}
}
