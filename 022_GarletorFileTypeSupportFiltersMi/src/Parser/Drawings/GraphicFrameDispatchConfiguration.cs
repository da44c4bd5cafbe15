/*
 * Supplies the routes that take over while the reader is inside a graphicFrame element.
 * GraphicFrameDispatchRoute passes this configuration to ActiveDispatchRoutesService.Process, and
 * the routes listed here then see the frame's nested entities. These cover opening and closing the
 * frame in DrawingContext, its non-visual properties, chart, diagram, slicer and timeline
 * references, and offset and extent. The list is built on first request and the same instance is
 * returned after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GraphicFrameDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Null until the first Routes call. Filling it lazily means the Resolve calls run only
        /// once a frame is met, and any change a caller makes to the returned list stays in place
        /// for later calls.
        /// </summary>
        private List<IRoute<Entity>> _handlers;
        private readonly Container _container;

        public GraphicFrameDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // GraphicFrameDispatchRoute and GraphicFrameRoute both match graphicFrame. In this
                // list the dispatch route comes first.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<GraphicFrameDispatchRoute>(),
                    _container.Resolve<GraphicFrameRoute>(),
                    _container.Resolve<GraphicFrameNonVisualPropertiesDispatchRoute>(),
                    _container.Resolve<ChartReferenceRoute>(),
                    _container.Resolve<DiagramReferenceRoute>(),
                    _container.Resolve<DrawingToSlicerReferenceTagRoute>(),
                    _container.Resolve<DrawingToTimelineReferenceRoute>(),
                    _container.Resolve<OffsetRoute>(),
                    _container.Resolve<ExtentRoute>()
                };
            }

            return _handlers;
        }
    }
}
