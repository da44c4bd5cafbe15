/*
 * Lists the routes active inside a shape properties element: the properties dispatch route itself,
 * then the offset and extent routes.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class ShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ShapePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved from the container once, on the first call, and cached, so
            // later calls return that same list.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ShapePropertiesDispatchRoute>(),
                    _container.Resolve<OffsetRoute>(),
                    _container.Resolve<ExtentRoute>()
                });
        }
    }
}
