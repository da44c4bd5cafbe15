/*
 * Lists the routes applied while an ext element is processed: nested ext elements, slicer and
 * timeline cache and relation references, table and pivot-table definition extensions, diagram
 * point properties and hyperlinks, and the data model extension. ExtensionDispatchRoute hands each
 * ext element to ActiveDispatchRoutesService with this configuration. This list contains that
 * route again, so an ext met during that processing is dispatched with the same set.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions
{
    internal class ExtensionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes call, then kept for the object's lifetime.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ExtensionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolution is deferred to here because ExtensionDispatchRoute takes this
            // configuration in its constructor. Resolving that route in this class's constructor
            // would need this object while it is still being built.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ExtensionDispatchRoute>(),
                    _container.Resolve<SlicerCacheRelationRoute>(),
                    _container.Resolve<SlicerRelationRoute>(),
                    _container.Resolve<TimelineCacheRelationRoute>(),
                    _container.Resolve<TimelineRelationRoute>(),
                    _container.Resolve<TableExtensionRoute>(),
                    _container.Resolve<PivotTableDefinitionExtensionRoute>(),
                    _container.Resolve<DiagramPointNonVisualPropertiesRoute>(),
                    _container.Resolve<DiagramPointHyperlinkRoute>(),
                    _container.Resolve<DataModelExtensionRoute>()
                };
            }

            return _handlers;
        }
    }
}
