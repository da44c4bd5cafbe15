/*
 * Supplies the routes used inside a shape element: the shape's own open and close handling, nested
 * shape dispatch, non-visual and shape property dispatch, and the text body and font reference
 * storing routes, each paired with its dispatch route.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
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
            // The routes are resolved from the container on the first call and cached in
            // _handlers, so every later call returns the same list instance. ShapeDispatchRoute is
            // part of this list, so a nested sp tag again hands this configuration to the dispatch
            // service.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ShapeRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<NonVisualShapePropertiesDispatchRoute>(),
                    _container.Resolve<ShapePropertiesDispatchRoute>(),
                    _container.Resolve<StoreTextBodyRoute>(),
                    _container.Resolve<StoreTextBodyDispatchRoute>(),
                    _container.Resolve<StoreFontReferenceRoute>(),
                    _container.Resolve<StoreFontReferenceDispatchRoute>()
                });
        }
    }
}
