/*
 * Supplies the handler list for a diagram point extension entity, resolving four routes from the
 * container in a fixed order. The order is the non-visual drawing properties route, its dispatch
 * route, the data model extension block route, and the extension's own dispatch route. Routes
 * builds the list once and caches it in _routes, returning the same list on later calls.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointExtensionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DiagramPointExtensionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<DiagramPointNonVisualDrawingPropertiesRoute>().Handle,
                _container.Resolve<DiagramPointNonVisualDrawingPropertiesDispatchRoute>().Handle,
                _container.Resolve<DrawingDataModelExtensionBlockRoute>().Handle,
                _container.Resolve<DiagramPointExtensionDispatchRoute>().Handle,
            });
        }
    }
}
