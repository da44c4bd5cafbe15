/*
 * On an sp element, flags the entity as handled in the dispatch context. It then passes the entity
 * type and DiagramShapeDispatchConfiguration to the active-routes service. Whatever routes that
 * configuration lists then handle what follows.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramShapeDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DiagramShapeDispatchConfiguration _dispatchConfiguration;

		public DiagramShapeDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, DiagramShapeDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The match is on local name alone, so any element named sp triggers the dispatch.
			// There is no end-tag check of the kind DiagramShapeRoute makes.
			if (!entity.LocalNameIs("sp"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
