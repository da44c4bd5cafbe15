/*
 * Forwards consolidation elements to ActiveDispatchRoutesService.Process with the entity type and
 * ConsolidationDispatchConfiguration, after calling SetEntityHandled on the shared
 * DispatchContext. There is no end-tag check, so opening and closing tags are forwarded alike. The
 * route is listed in CacheSourceDispatchConfiguration and also in its own configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class ConsolidationDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ConsolidationDispatchConfiguration _dispatchConfiguration;

        public ConsolidationDispatchRoute(DispatchContext dispatchContext, 
            ActiveDispatchRoutesService activeDispatchRoutesService,
            ConsolidationDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// In CacheSourceDispatchConfiguration, both this route and ConsolidationRoute accept an
        /// opening consolidation tag, and this route is listed first there.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("consolidation"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
