/*
 * Reacts only to entities named v:shape. For those, it marks the entity as handled and hands the
 * entity's type and the old-shape dispatch configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class OldShapeDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly OldShapeDispatchConfiguration _oldShapeDispatchConfiguration;

		public OldShapeDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, OldShapeDispatchConfiguration oldShapeDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_oldShapeDispatchConfiguration = oldShapeDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// OldShapeRoute matches the same name, but it runs consumers directly instead of
			// dispatching a configuration.
			if (entity.Name != "v:shape")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _oldShapeDispatchConfiguration);
		}
	}
}
