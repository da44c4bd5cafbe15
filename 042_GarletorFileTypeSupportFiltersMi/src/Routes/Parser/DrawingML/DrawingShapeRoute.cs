/*
 * Passes every dsp:sp entity, of any entity type, to DrawingShapeConsumer. It matches the same
 * element name as DrawingShapeDispatchRoute but neither marks the entity handled nor dispatches.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingShapeRoute : IRoute<Entity>
	{
		private readonly DrawingShapeConsumer _drawingShapeConsumer;

		public DrawingShapeRoute(DrawingShapeConsumer drawingShapeConsumer)
		{
			_drawingShapeConsumer = drawingShapeConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dsp:sp";
		}

		public void Handle(Entity entity)
		{
			_drawingShapeConsumer.Consume(entity);
		}
	}
}
