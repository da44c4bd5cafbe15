/*
 * Matches a handoutMaster element and passes its entity type, with
 * HandoutMasterDispatchConfiguration, to ActiveDispatchRoutesService. The element's content is
 * then dispatched through that configuration's route list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal class HandoutMasterDispatchRoute : IRoute<Entity>
	{
		private readonly HandoutMasterDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public HandoutMasterDispatchRoute(HandoutMasterDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the local name is checked, so both the start and the end tag of handoutMaster
			// match.
			if (!entity.LocalNameIs("handoutMaster"))
			{
				return false;
			}
			return true;
		}
		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
