/*
 * Wires the diagram writing dispatcher by resolving six routes from the container and registering
 * them in a fixed sequence that ends with the drawing fallback writer route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal class DiagramDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public DiagramDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Routes are resolved when Configure runs rather than in the constructor, so the container
        /// must be able to build each of them by then. The namespace route is registered before the
        /// text, property and hyperlink routes.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DiagramNamespacesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingTextWriterRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DiagramPointNonVisualPropertiesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DiagramPointHyperlinkRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DrawingFallbackWriterRoute>());
        }
    }
}
