/*
 * Reacts to any entity whose name is listed in IllustrationConstants.OldShapeRepresentations. For
 * a match, it marks the entity as handled in the parser context and passes the entity's type with
 * the old-shape-representations dispatch configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class OldShapeRepresentationsDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly OldShapeRepresentationsDispatchConfiguration _oldShapeRepresentationsDispatchConfiguration;

		public OldShapeRepresentationsDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch,
			OldShapeRepresentationsDispatchConfiguration oldShapeRepresentationsDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_oldShapeRepresentationsDispatchConfiguration = oldShapeRepresentationsDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// Membership in the shared constant list decides the match. Adding a name there also
			// widens OldShapeRepresentationsRoute, which checks the same list.
			if (!IllustrationConstants.OldShapeRepresentations.Contains(entity.Name))
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _oldShapeRepresentationsDispatchConfiguration);
		}
	}
}
