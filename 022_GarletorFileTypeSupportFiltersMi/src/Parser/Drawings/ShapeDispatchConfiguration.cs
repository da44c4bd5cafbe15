/*
 * Supplies the route list that ShapeDispatchRoute hands over for sp and cxnSp elements, resolved
 * from the container on the first call and cached afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ShapeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers != null)
                return _handlers;

            // Six routes: the shape dispatch route itself, ShapeRoute, the non-visual and
            // shape-properties dispatch routes, and the two text-body routes.
            // ShapePropertiesDispatchRoute is the same type the picture configuration uses.
            _handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<ShapeDispatchRoute>(),
                _container.Resolve<ShapeRoute>(),
                _container.Resolve<ShapeNonVisualPropertiesDispatchRoute>(),
                _container.Resolve<ShapePropertiesDispatchRoute>(),
                _container.Resolve<StoreTextBodyRoute>(),
                _container.Resolve<StoreTextBodyDispatchRoute>()
            };

            return _handlers;
        }
    }
}
