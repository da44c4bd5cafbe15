/*
 * Supplies the routes that are active while the inside of a graphic frame is dispatched: frame
 * boundaries, position and size, hyperlinks, alternate content, and the diagram, table, chart and
 * font references a frame can hold. GraphicFrameDispatchRoute passes this configuration to
 * ActiveDispatchRoutesService when a graphicFrame entity arrives. The route list is resolved from
 * the container once per configuration instance and then reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class GraphicFrameDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes() call, then the cached list returned on every later call.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public GraphicFrameDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolution waits until this first call because GraphicFrameDispatchRoute, resolved
            // below, takes this configuration in its constructor, and resolving it from this
            // class's constructor would form a cycle.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<OffsetRoute>(),
                    _container.Resolve<ExtentRoute>(),
                    _container.Resolve<HyperlinkRoute>(),
                    _container.Resolve<DiagramRelationIdsRoute>(),
                    _container.Resolve<AlternateContentDispatchRoute>(),
                    _container.Resolve<StoreTableEntityRoute>(),
                    _container.Resolve<StoreTableDispatchRoute>(),
                    _container.Resolve<ChartReferenceRoute>(),
                    _container.Resolve<StoreFontReferenceRoute>(),
                    _container.Resolve<StoreFontReferenceDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
