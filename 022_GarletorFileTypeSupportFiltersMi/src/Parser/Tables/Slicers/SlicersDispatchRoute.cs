/*
 * When a "slicers" element is met, this route marks the element as handled and passes its entity
 * type, together with the slicer routes, to ActiveDispatchRoutesService. That is how SlicerRoute
 * becomes active for the element's contents.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicersDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly SlicersDispatchConfiguration _dispatchConfiguration;

        public SlicersDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            SlicersDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Start and end tags both match here, unlike the slicer routes, which skip end tags;
            // both are forwarded along with their entity type.
            if (!entity.LocalNameIs("slicers"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled before the routes are activated.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
