/*
 * Recognizes a txBody element within a slide layout and hands it to ActiveDispatchRoutesService
 * together with the routes from SlideLayoutTextBodyDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
	internal class SlideLayoutTextBodyDispatchRoute : IRoute<Entity>
	{
		private readonly SlideLayoutTextBodyDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public SlideLayoutTextBodyDispatchRoute
		(
			SlideLayoutTextBodyDispatchConfiguration dispatchConfiguration,
			ActiveDispatchRoutesService activeDispatchRoutesService
		)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Matching uses the local name alone, and any other element is declined.
			if (!entity.LocalNameIs("txBody")) return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			// Passes the entity type with the configuration. Those routes include this route and
			// the text list styles route.
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
