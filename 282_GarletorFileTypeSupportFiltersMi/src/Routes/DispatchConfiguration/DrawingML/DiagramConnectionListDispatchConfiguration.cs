/*
 * Supplies the handler list for a diagram connection-list entity: the handlers of
 * DiagramConnectionRoute and DiagramConnectionListDispatchRoute, resolved from the container. The
 * list is built on the first call to Routes and cached in _routes, so later calls return the same
 * instance without resolving again.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramConnectionListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DiagramConnectionListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<DiagramConnectionRoute>().Handle,
                _container.Resolve<DiagramConnectionListDispatchRoute>().Handle,
            });
        }
    }
}
