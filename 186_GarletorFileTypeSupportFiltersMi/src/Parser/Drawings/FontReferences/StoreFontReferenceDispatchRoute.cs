/*
 * Route that matches a fontRef entity and passes its EntityType, together with
 * StoreFontReferenceDispatchConfiguration, to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences
{
    internal class StoreFontReferenceDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly StoreFontReferenceDispatchConfiguration _dispatchConfiguration;

        public StoreFontReferenceDispatchRoute(
            ActiveDispatchRoutesService activeDispatchRoutesService,
            StoreFontReferenceDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches on the local name alone, so both the start tag and the end tag of a fontRef
            // pass.
            if (!entity.LocalNameIs("fontRef")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // Makes the same check as FontReferenceDispatchRoute and differs only in supplying the
            // storing configuration instead of FontReferenceDispatchConfiguration.
            _activeDispatchRoutesService.Process(
                entity.EntityType,
                _dispatchConfiguration);
        }
    }
}
