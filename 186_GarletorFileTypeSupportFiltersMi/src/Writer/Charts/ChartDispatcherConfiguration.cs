/*
 * Tells a dispatcher which routes to use when chart files are rewritten. Each route is resolved
 * from the container only when Configure is called.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts
{
    internal class ChartDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ChartDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Routes are registered in this order: scope context, chart namespace, text writing, with
        /// DrawingFallbackWriterRoute added last.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ChartNamespaceRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingTextWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingFallbackWriterRoute>());
        }
    }
}
