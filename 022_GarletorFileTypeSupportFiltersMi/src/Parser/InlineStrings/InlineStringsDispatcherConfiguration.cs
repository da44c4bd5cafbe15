/*
 * Registers four routes on the given dispatcher in a fixed order, resolving each from the
 * container. Unlike the dispatch-route configurations, nothing is cached, so each Configure call
 * resolves the routes again and registers them again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class InlineStringsDispatcherConfiguration: IDispatcherConfiguration
    {
        private readonly Container _container;

        public InlineStringsDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<InlineStringDispatchRoute>());
			dispatcher.RegisterRoute(_container.Resolve<InlineStringRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }
}
