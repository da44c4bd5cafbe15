/*
 * Recognises a "chartSpace" element and passes it on for dispatch under the chart-space
 * configuration. It marks the entity as handled in the shared dispatch context. It then gives the
 * entity's type and the ChartSpaceDispatchConfiguration to the active-routes service. That
 * configuration's route list includes this route itself.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class ChartSpaceDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        /// <summary>
        /// This is the configuration whose route list this route forwards to the active-routes
        /// service in Handle.
        /// </summary>
        private readonly ChartSpaceDispatchConfiguration _dispatchConfiguration;

        public ChartSpaceDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService ,
            ChartSpaceDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// Matches on the local name alone, so any "chartSpace" entity is accepted, whatever its
        /// namespace prefix or tag kind.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("chartSpace"))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Start and end tags are not told apart here, so both the opening and the closing
        /// "chartSpace" tag trigger this path.
        /// </summary>
        public void Handle(Entity entity)
        {
            // The entity is marked as handled before the service call, so the context reflects it
            // while that processing runs.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
