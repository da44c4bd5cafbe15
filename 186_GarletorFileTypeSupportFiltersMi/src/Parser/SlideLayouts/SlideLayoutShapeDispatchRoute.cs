/*
 * Reacts to an sp element by handing control to ActiveDispatchRoutesService together with the
 * shape dispatch configuration. The service then processes it against the shape's own route list
 * instead of the enclosing one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal class SlideLayoutShapeDispatchRoute : IRoute<Entity>
    {
        private readonly SlideLayoutShapeDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public SlideLayoutShapeDispatchRoute(SlideLayoutShapeDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("sp"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the entity type is forwarded, not the entity itself. The service works from
            // that type and the configuration's Routes list.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
