/*
 * Registers the six top-level entity routes for writing a table part on a dispatcher, in a fixed
 * order. The scope and namespace routes come first, then the table and dispatch routes.
 * TableFallbackWriterRoute comes last.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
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
            // ScopeContextRoute is registered first. CalculatedColumnFormulaRoute reads the
            // current scope through EntityScopeContext.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableNamespacesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
            // The fallback writes any entity whose IsEntityHandled flag is not set. Routes that
            // write their own output must therefore set the flag before this route runs, or the
            // entity is written twice.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableFallbackWriterRoute>());
        }
    }
}
