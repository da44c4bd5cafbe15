/*
 * Registers the four top-level routes for a chart part with a dispatcher, resolving each from the
 * container on every Configure call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ChartDispatcherConfiguration(Container container)
        {
            _container = container;
        }
        
        public void Configure(IDispatcher dispatcher)
        {
            // Routes are registered in the order of these four lines. Unlike
            // ChartDispatchConfiguration, this class caches nothing between calls.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ChartSpaceRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ChartSpaceDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
