/*
 * Takes over dispatch when a pt element is met. It flags the current entity as handled in the
 * shared dispatch context. It then passes the element's entity type and the diagram point
 * configuration to the active dispatch routes service, which applies that configuration's routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramPointDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DiagramPointDispatchConfiguration _dispatchConfiguration;

		public DiagramPointDispatchRoute(
			DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService, 
			DiagramPointDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// There is no start or end check, unlike the cxn and cNvPr routes. Both the opening
			// and closing pt tags reach Handle.
			if (!entity.LocalNameIs("pt"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set in the shared dispatch context before the service receives
			// the entity type.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
