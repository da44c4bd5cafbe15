using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes
{
    /// <summary>
    /// Offers each entity to the routes of the active dispatch configuration, in their order; every
    /// route that can handle it does. A route that switches the configuration does so for the next
    /// entity: this one goes on through the routes it started with.
    /// </summary>
    internal class DispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public DispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            Dispatch(entity);
        }

        public void Dispatch(Entity entity)
        {
            foreach (var route in _activeDispatchRoutesService.Configuration.Routes().ToList())
            {
                if (route.CanHandle(entity))
                {
                    route.Handle(entity);
                }
            }
        }
    }
}
