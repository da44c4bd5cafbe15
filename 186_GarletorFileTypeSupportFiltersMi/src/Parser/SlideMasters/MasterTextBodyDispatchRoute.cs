/*
 * Routes a text-body element into a nested dispatch. When the reader meets an element whose local
 * name is txBody, the element's entity type and the text-body route configuration are handed to
 * the shared active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class MasterTextBodyDispatchRoute: IRoute<Entity>
	{
		private readonly MasterTextBodyDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;


		public MasterTextBodyDispatchRoute(MasterTextBodyDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		/// <summary>
		/// Only the local name is tested, with no end-tag check, so both the opening and the
		/// closing txBody tags match.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("txBody"))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
