/*
 * Route that recognizes a fontRef entity and hands its processing to ActiveDispatchRoutesService,
 * together with the route list from FontReferenceDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    internal class FontReferenceDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly FontReferenceDispatchConfiguration _dispatchConfiguration;

        public FontReferenceDispatchRoute(
            ActiveDispatchRoutesService activeDispatchRoutesService,
            FontReferenceDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is compared, so start and end tags both pass;
            // StoreFontReferenceRoute, by contrast, acts on start tags alone.
            if (!entity.LocalNameIs("fontRef")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // Passes the entity's EntityType along with the configuration, so the service receives
            // both the kind of entity that triggered the call and the routes to use.
            _activeDispatchRoutesService.Process(
                entity.EntityType,
                _dispatchConfiguration);
        }
    }
}
