/*
 * Registers the top-level routes that TableParser uses for a table part: ScopeContextRoute,
 * TableRoute, TableDispatchRoute and the core DispatchRoute. They are resolved from the container
 * in that order each time Configure runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public TableDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableDispatchRoute>());
            // The namespace qualifier selects the core DispatchRoute type.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.DispatchRoute>());
        }
    }
}
