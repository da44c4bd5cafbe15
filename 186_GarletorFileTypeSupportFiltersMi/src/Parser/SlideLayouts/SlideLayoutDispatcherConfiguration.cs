/*
 * Registers three routes with the dispatcher for a slide layout part, each resolved from the
 * container when Configure runs: the scope-context route, the slide layout dispatch route that
 * recognises sldLayout, and the general DispatchRoute, in that order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    internal class SlideLayoutDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public SlideLayoutDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SlideLayoutDispatchRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }
}
