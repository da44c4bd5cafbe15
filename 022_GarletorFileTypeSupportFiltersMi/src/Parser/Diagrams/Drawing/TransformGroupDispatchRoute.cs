/*
 * On an xfrm element, flags the entity as handled in the dispatch context. It then passes the
 * entity type and TransformGroupDispatchConfiguration to the active-routes service. That
 * configuration lists TransformGroupRoute, this route, and the diagram point offset and extent
 * routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class TransformGroupDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly TransformGroupDispatchConfiguration _dispatchConfiguration;

		public TransformGroupDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, TransformGroupDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("xfrm"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before Process is called, matching the other dispatch
			// routes.
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
