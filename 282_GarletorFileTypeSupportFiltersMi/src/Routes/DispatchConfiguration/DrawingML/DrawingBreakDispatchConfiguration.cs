/*
 * Supplies the handler list for a DrawingML break entity. It holds the run-properties route and
 * its dispatch route, then the break's dispatch route and break route, in that order. The list is
 * created on the first Routes call and cached in _routes; the same instance is returned
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    internal class DrawingBreakDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DrawingBreakDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<DrawingRunPropertiesRoute>().Handle,
                _container.Resolve<DrawingRunPropertiesDispatchRoute>().Handle,
                _container.Resolve<DrawingBreakDispatchRoute>().Handle,
                _container.Resolve<DrawingBreakRoute>().Handle,
            });
        }
    }
}
