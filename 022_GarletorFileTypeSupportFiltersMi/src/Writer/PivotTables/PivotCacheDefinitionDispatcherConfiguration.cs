/*
 * Sets up the top-level dispatcher for a pivot cache definition part by registering six
 * container-resolved Entity routes: scope context, namespaces, the definition route, the
 * definition dispatch route, the generic DispatchRoute and a fallback writer route.
 * CacheSourceDispatchRoute and the other nested routes are not registered here, because the
 * DispatchConfiguration classes list them instead.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class PivotCacheDefinitionDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public PivotCacheDefinitionDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotCacheDefinitionNamespacesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotCacheDefinitionRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotCacheDefinitionDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotTableFallbackWriterRoute>());
        }
    }
}
