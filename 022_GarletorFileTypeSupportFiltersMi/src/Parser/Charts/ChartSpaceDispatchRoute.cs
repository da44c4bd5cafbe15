/*
 * Matches chartSpace elements. On a match it marks the entity handled and passes the entity's type
 * and ChartSpaceDispatchConfiguration to the active-routes service, so the chart-specific route
 * set is used from there on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartSpaceDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ChartSpaceDispatchConfiguration _dispatchConfiguration;

        public ChartSpaceDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ChartSpaceDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the element name is tested, not whether the tag is a start or an end tag, so
            // both kinds reach Handle.
            if (!entity.LocalNameIs("chartSpace"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // ChartSpaceRoute matches the same chartSpace name and is listed in the configuration
            // this route hands over to, so both routes see the element.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
