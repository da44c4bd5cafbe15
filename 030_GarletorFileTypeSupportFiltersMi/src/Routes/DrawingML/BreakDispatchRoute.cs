/*
 * Switches the active routes to the break configuration at a br element, so the entities inside it
 * reach the break routes instead of the run text routes. That configuration lists this route
 * again, so the same call at the br end tag switches back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Switches to the break routes inside a line break (a:br), whose run properties are not read as text.
    /// </summary>
    internal class BreakDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly BreakDispatchConfiguration _dispatchConfiguration;

        public BreakDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, BreakDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches br on any entity type, so both the start tag and the end tag reach Process.
            return entity.LocalNameIs("br");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
