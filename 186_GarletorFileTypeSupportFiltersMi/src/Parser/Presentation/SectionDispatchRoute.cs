/*
 * Matches section elements and passes the entity's type together with SectionDispatchConfiguration
 * to ActiveDispatchRoutesService.Process. That configuration's list holds this route itself,
 * SectionRoute and SectionSlideIdRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class SectionDispatchRoute : IRoute<Entity>
    {
        private readonly SectionDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public SectionDispatchRoute(SectionDispatchConfiguration dispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching is by local name only and does not check the tag kind, so both the start
            // and the end tag of a section element are accepted.
            if (!entity.LocalNameIs("section"))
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
