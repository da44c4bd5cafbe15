/*
 * For an entity named in IllustrationConstants.OldShapeRepresentations, it runs the
 * old-shape-representations consumer first and the style consumer second. Names outside that list
 * are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class OldShapeRepresentationsRoute
	{
		private readonly OldShapeRepresentationsConsumer _oldShapeRepresentationsConsumer;
		private readonly ProcessStyleConsumer _processStyleConsumer;

		public OldShapeRepresentationsRoute(OldShapeRepresentationsConsumer oldShapeRepresentationsConsumer, ProcessStyleConsumer processStyleConsumer)
		{
			_oldShapeRepresentationsConsumer = oldShapeRepresentationsConsumer;
			_processStyleConsumer = processStyleConsumer;
		}

		public void Handle(Entity entity)
		{
			if (!IllustrationConstants.OldShapeRepresentations.Contains(entity.Name))
			{
				return;
			}

			_oldShapeRepresentationsConsumer.Consume(entity);
			// The style consumer always runs after the representation consumer for the same
			// entity. Any state the first call leaves behind is therefore in place when styles are
			// processed.
			_processStyleConsumer.Consume(entity);
		}
	}
}
