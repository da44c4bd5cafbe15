/*
 * Configures a dispatcher for diagram data markup by registering six entity routes that are
 * resolved from the container. The dispatcher can then apply the scope, namespace, non-visual
 * property, hyperlink, text and fallback handling to the elements it reads.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal class DiagramDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public DiagramDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // The routes are resolved each time Configure is called, not when this object is
            // constructed. Registration order is kept as written, and how the dispatcher uses that
            // order is up to the dispatcher.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DataFileNamespaceRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<NonVisualDrawingPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<HyperlinkRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingTextWriterRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingFallbackWriterRoute>());
        }
    }
}
