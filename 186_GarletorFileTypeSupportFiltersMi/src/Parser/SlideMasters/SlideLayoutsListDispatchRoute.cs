/*
 * Enters the layout-ID list of a slide master. When the local name is sldLayoutIdLst, the entity
 * type and SlideLayoutsListDispatchConfiguration, whose routes include SlideLayoutIdRoute, go to
 * the shared active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideLayoutsListDispatchRoute : IRoute<Entity>
	{
		private readonly SlideLayoutsListDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;


		public SlideLayoutsListDispatchRoute(SlideLayoutsListDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		/// <summary>
		/// There is no end-tag check, so both the opening and the closing sldLayoutIdLst tags
		/// match, and each call passes its own entity type on.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("sldLayoutIdLst"))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
