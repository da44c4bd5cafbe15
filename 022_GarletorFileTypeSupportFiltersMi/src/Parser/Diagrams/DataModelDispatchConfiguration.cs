/*
 * Supplies the ordered list of routes a dispatcher uses for data model markup. The six route
 * objects are resolved from the container on the first call to Routes, and that same list is
 * handed back on every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DataModelDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until the first call to Routes fills it.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public DataModelDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The ?? assignment builds the list only once. Because the same instance is returned
            // each time, a caller that edits it changes what every later call sees. Routes sit in
            // the list in the order written here.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<DataModelRoute>(),
                _container.Resolve<DataModelDispatchRoute>(),
                _container.Resolve<DiagramPointRoute>(),
                _container.Resolve<DiagramPointDispatchRoute>(),
                _container.Resolve<DiagramPointConnectionRoute>(),
                _container.Resolve<ExtensionListDispatchRoute>()
            });
        }
    }
}
