/*
 * Registers the top-level routes for a chart text dispatcher in this order: the scope context
 * route, the tx dispatch route, and the general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Distributed = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    class ChartTextDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ChartTextDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // ScopeContextRoute comes from Core.Routes.Common, reached through the Distributed
            // alias.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Distributed.ScopeContextRoute>());

            dispatcher.RegisterRoute<Entity>(_container.Resolve<ChartTextDispatchRoute>());

            // Registered last, after the tx-specific route.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
