/*
 * Supplies the route list that CacheSourceDispatchRoute passes to
 * ActiveDispatchRoutesService.Process: the cacheSource dispatch route itself, WorksheetSourceRoute
 * and both consolidation routes. The routes are resolved from the container on the first Routes
 * call, and that same list instance is returned on every later call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class CacheSourceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public CacheSourceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Resolution waits until Routes is called because CacheSourceDispatchRoute takes this
        /// configuration in its constructor, while this list resolves that route again.
        /// </summary>
        public List<IRoute<Entity>> Routes()
        {
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<CacheSourceDispatchRoute>(),
                _container.Resolve<WorksheetSourceRoute>(),
                _container.Resolve<ConsolidationDispatchRoute>(), 
                _container.Resolve<ConsolidationRoute>()
            });
        }
    }
}
