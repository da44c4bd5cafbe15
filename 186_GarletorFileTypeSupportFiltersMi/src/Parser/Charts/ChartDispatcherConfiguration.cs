/*
 * Configures a dispatcher for chart content. It resolves four routes from the container and
 * registers them in a fixed sequence: scope context, chart space, chart space dispatch, then the
 * general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    class ChartDispatcherConfiguration: IDispatcherConfiguration
    {
        readonly Container _container;

        public ChartDispatcherConfiguration(Container container)
        {            
            _container = container;                       
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Each route is resolved at the moment it is registered, and the lines run in the
            // order written.
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ChartSpaceRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ChartSpaceDispatchRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());            
        }        
    }
}
