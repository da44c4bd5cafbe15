/*
 * Lists the nested routes for a pivot cache definition: PivotCacheDefinitionDispatchRoute itself,
 * the cacheSource dispatch route, the cacheFields route and CacheFieldRoute. The list is resolved
 * from the container on the first Routes call and then returned from _handlers.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class PivotCacheDefinitionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public PivotCacheDefinitionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Entries are resolved from the container, so whether one is the same instance as in
            // another list depends on the container's registrations. CacheSourceDispatchRoute,
            // which also appears in CacheSourceDispatchConfiguration, is one such entry.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<PivotCacheDefinitionDispatchRoute>(), 
                _container.Resolve<CacheSourceDispatchRoute>(), 
                _container.Resolve<CacheFieldsRoute>(), 
                _container.Resolve<CacheFieldRoute>()
            });
        }
    }
}
