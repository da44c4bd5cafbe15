/*
 * Supplies the ordered route list used inside a chartSpace element: the chart and chartSpace
 * dispatch routes, the route that starts and finishes a chart, and the user-shapes reference
 * route.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartSpaceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ChartSpaceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Routes are resolved from the container on the first call and cached, so later calls
            // return the same instances. Building this configuration therefore does not build
            // ChartSpaceDispatchRoute, which takes this configuration in its constructor.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<ChartDispatchRoute>(),
                _container.Resolve<ChartSpaceDispatchRoute>(),
                _container.Resolve<ChartSpaceRoute>(),
                _container.Resolve<UserShapesReferenceRoute>()
            });
        }
    }
}
