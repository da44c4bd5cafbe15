/*
 * Serves as the entry for a slide master part: a sldMaster element sends its entity type and
 * SlideMasterDispatchConfiguration to the shared active-dispatch service.
 * SlideMasterDispatcherConfiguration registers it with the dispatcher. It also appears in its own
 * configuration, next to SlideMasterRoute, which acts on the closing tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideMasterDispatchRoute : IRoute<Entity>
	{
		private readonly SlideMasterDispatchConfiguration _slideMasterDispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;


		public SlideMasterDispatchRoute(SlideMasterDispatchConfiguration slideMasterDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_slideMasterDispatchConfiguration = slideMasterDispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}


		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("sldMaster"))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _slideMasterDispatchConfiguration);
		}
	}
}
