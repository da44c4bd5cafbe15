/*
 * Registers with a dispatcher the four routes used to parse a pivot table definition part: scope
 * tracking, the definition dispatch route, the definition route and a general dispatch route. Each
 * route is resolved from the container when Configure is called.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableDefinitionDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public PivotTableDefinitionDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Scope tracking is registered so routes can ask EntityScopeContext about an element's
            // parents, as the ext checks do.
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<PivotTableDefinitionDispatchRoute>());
            dispatcher.RegisterRoute(_container.Resolve<PivotTableDefinitionRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }
}
