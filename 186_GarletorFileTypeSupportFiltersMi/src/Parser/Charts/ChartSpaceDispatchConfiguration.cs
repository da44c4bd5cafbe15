/*
 * Lazily builds, and then keeps reusing, the list of five routes that make up the chart-space
 * dispatch configuration. Each route is resolved from the container once, on the first Routes
 * call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class ChartSpaceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes call. After that it holds the same list instance for every
        /// later call.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ChartSpaceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved only once. Later calls return the same list, so every caller
            // shares these route instances.
            if (_handlers == null)
            {
                // Both ChartSpaceDispatchRoute and ChartSpaceRoute accept "chartSpace" entities,
                // so this list holds two routes for that element.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ChartDispatchRoute>(),
                    _container.Resolve<ChartSpaceDispatchRoute>(),
                    _container.Resolve<ChartSpaceRoute>(),
                    _container.Resolve<ChartExternalDataRoute>(),
                    _container.Resolve<UserShapesReferenceRoute>()
                };
            }

            return _handlers;
        }
    }
}
