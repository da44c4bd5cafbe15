/*
 * Reacts to cacheSource elements by calling SetEntityHandled on the shared DispatchContext and
 * then passing the entity's type with CacheSourceDispatchConfiguration to
 * ActiveDispatchRoutesService.Process. Through that configuration, the worksheet-source route and
 * the consolidation routes are handed over. This route is listed both in
 * PivotCacheDefinitionDispatchConfiguration and in its own configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class CacheSourceDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly CacheSourceDispatchConfiguration _dispatchConfiguration;

        public CacheSourceDispatchRoute(DispatchContext dispatchContext, 
            ActiveDispatchRoutesService activeDispatchRoutesService, 
            CacheSourceDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// Unlike CacheFieldsRoute and ConsolidationRoute, this check does not reject end tags.
        /// Both the opening and the closing cacheSource tag reach Handle, and each is forwarded to
        /// Process with its own entity type.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("cacheSource"))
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
