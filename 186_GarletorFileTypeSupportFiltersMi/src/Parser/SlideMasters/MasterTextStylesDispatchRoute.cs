/*
 * Opens a nested dispatch for the master's txStyles element. On a match it passes the element's
 * entity type and MasterTextStylesDispatchConfiguration to the shared active-dispatch service. It
 * is listed in SlideMasterDispatchConfiguration and also in its own configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class MasterTextStylesDispatchRoute: IRoute<Entity>
	{
		private readonly MasterTextStylesDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;


		public MasterTextStylesDispatchRoute(MasterTextStylesDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		/// <summary>
		/// Only the local name is tested, so the closing txStyles tag matches as well.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("txStyles"))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
