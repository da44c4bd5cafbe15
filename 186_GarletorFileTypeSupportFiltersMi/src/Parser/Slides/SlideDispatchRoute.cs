/*
 * Starts slide-level dispatch when a "sld" element is met. It hands the element's entity type,
 * together with SlideDispatchConfiguration, to ActiveDispatchRoutesService, which selects the set
 * of routes used from then on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal class SlideDispatchRoute : IRoute<Entity>
	{
		private readonly SlideDispatchConfiguration _slideDispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public SlideDispatchRoute(SlideDispatchConfiguration slideDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_slideDispatchConfiguration = slideDispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Unlike ColorSchemeMapRoute, this check does not exclude end tags. Both the opening
			// and the closing "sld" tag are passed on, each with its own EntityType.
			if (!entity.LocalNameIs("sld"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _slideDispatchConfiguration);
		}
	}
}
