/*
 * Handles any tx entity by marking it handled in DispatchContext and passing its entity type with
 * TitleTextDispatchConfiguration to the active dispatch service. TitleTextDispatcherConfiguration
 * registers it after TitleTextRoute, which also matches tx start tags.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class TitleTextDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TitleTextDispatchConfiguration _dispatchConfiguration;

        public TitleTextDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, TitleTextDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("tx"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Start and end tx tags both reach this method, so the handled mark and the dispatch
            // call happen at both ends of the element.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
