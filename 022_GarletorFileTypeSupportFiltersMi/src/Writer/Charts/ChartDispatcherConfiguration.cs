/*
 * Registers the routes that process chart markup on a dispatcher, resolving each one from the
 * container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Charts
{
    internal class ChartDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ChartDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// The order is fixed, from scope tracking first to the fallback writer last; if the
        /// dispatcher tries routes in registration order, moving DrawingFallbackWriterRoute earlier
        /// or ScopeContextRoute later would change which route sees each entity.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingTextWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SheetReferenceInChartUpdateRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ChartNamespacesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<SkipStringCacheRoute>());
            dispatcher.RegisterRoute(_container.Resolve<PivotSourceNameRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingFallbackWriterRoute>());
        }
    }
}
