/*
 * Supplies the routes that run inside a pivotTableDefinition element after the dispatch route
 * hands it over: the definition dispatch route, the location route and the extension-list dispatch
 * route. The list is resolved from the container on the first call and cached, so later calls
 * return the same route instances.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableDefinitionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until Routes is first called, then holds the cached list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public PivotTableDefinitionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The null-coalescing assignment builds the list only once per configuration instance.
            return _handlers ??
                (_handlers = new List<IRoute<Entity>>()
                             {
                                 _container.Resolve<PivotTableDefinitionDispatchRoute>(),
                                 _container.Resolve<PivotTableLocationRoute>(),
                                 _container.Resolve<ExtensionListDispatchRoute>()
                             });
        }
    }
}
