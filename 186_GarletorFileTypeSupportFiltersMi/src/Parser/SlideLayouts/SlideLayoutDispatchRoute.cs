/*
 * Matches the sldLayout element. On a match it passes the element type and
 * SlideLayoutDispatchConfiguration to ActiveDispatchRoutesService.Process, so the layout-specific
 * routes are handed over for that element type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal class SlideLayoutDispatchRoute : IRoute<Entity>
    {
        private readonly SlideLayoutDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public SlideLayoutDispatchRoute(SlideLayoutDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is checked, so no attribute or content of the element affects
            // the match.
            if (!entity.LocalNameIs("sldLayout"))
                return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
