/*
 * Switches the active routes to the run configuration at an a:r element, so the run's properties
 * and text reach the run route. That configuration lists this route again, so the same call at the
 * run end tag switches back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Switches to the run routes inside a text run (a:r).
    /// </summary>
    internal class DrawingRunDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DrawingRunDispatchConfiguration _dispatchConfiguration;

        public DrawingRunDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, DrawingRunDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches the run's start and end tags alike; the run route also watches for the end
            // tag, where it outputs the run.
            return entity.LocalNameIs("r");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
