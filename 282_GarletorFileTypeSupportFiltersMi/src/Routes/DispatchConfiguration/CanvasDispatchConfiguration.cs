/*
 * Builds, once per instance, the ordered list of handlers that canvas content is dispatched to,
 * each being the Handle method of a route resolved from the shared container. A handled-flag route
 * comes first, followed by a route and a dispatch route for pictures, shapes, shape groups, groups
 * and the canvas itself. The list is cached after the first call to Routes, so every later caller
 * gets the same list object.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class CanvasDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        public CanvasDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Routes are resolved here rather than in the constructor, so the container must hold
            // every route registration by the time of the first call.
            if (_routes != null) return _routes;

            _routes = new List<Action<Entity>>
            {
                //Set or un-set entity handled property
                _container.Resolve<SetEntityHandledRoute>().Handle,
                //Picture
                _container.Resolve<PictureRoute>().Handle,
                _container.Resolve<PictureDispatchRoute>().Handle,
                //Shape
                _container.Resolve<ShapeRoute>().Handle,
                _container.Resolve<ShapeDispatchRoute>().Handle,
                //Shape group
                _container.Resolve<GroupShapeRoute>().Handle,
                _container.Resolve<GroupShapeDispatchRoute>().Handle,
                //Group
                _container.Resolve<GroupRoute>().Handle,
                _container.Resolve<GroupDispatchRoute>().Handle,
                // Canvas
                _container.Resolve<CanvasRoute>().Handle,
                _container.Resolve<CanvasDispatchRoute>().Handle,
            };
            return _routes;
        }
    }
}
