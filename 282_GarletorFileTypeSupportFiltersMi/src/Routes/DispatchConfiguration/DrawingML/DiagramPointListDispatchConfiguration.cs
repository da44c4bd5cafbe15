/*
 * Builds, once per instance, a three-entry handler list for a diagram point list: the point route,
 * the point dispatch route, then the point list's own dispatch route.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Logic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    /// <summary>
    /// Unlike the neighbouring configurations, it resolves no MarkEntityAsHandledRoute, so it lists
    /// no fixed element names.
    /// </summary>
    internal class DiagramPointListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DiagramPointListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The list is cached after the first call, so the container is asked for these routes
            // only once per instance.
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<DiagramPointRoute>().Handle,
                _container.Resolve<DiagramPointDispatchRoute>().Handle,
                _container.Resolve<DiagramPointListDispatchRoute>().Handle
            });
        }
    }
}
