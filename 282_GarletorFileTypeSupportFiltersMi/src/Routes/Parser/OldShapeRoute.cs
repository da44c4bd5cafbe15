/*
 * For each entity named v:shape, it calls the old-shape consumer and then the style consumer in
 * that order. It ignores every other name and leaves the handled flag alone.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class OldShapeRoute
	{
		private readonly OldShapeConsumer _oldShapeConsumer;
		private readonly ProcessStyleConsumer _processStyleConsumer;

		public OldShapeRoute(OldShapeConsumer oldShapeConsumer, ProcessStyleConsumer processStyleConsumer)
		{
			_oldShapeConsumer = oldShapeConsumer;
			_processStyleConsumer = processStyleConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "v:shape")
			{
				return;
			}

			_oldShapeConsumer.Consume(entity);
			_processStyleConsumer.Consume(entity);
		}
	}
}
