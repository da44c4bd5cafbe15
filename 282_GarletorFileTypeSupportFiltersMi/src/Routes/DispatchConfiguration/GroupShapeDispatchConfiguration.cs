/*
 * Builds once, then returns the same list of six handlers for group shape content. The handlers
 * pair up shape, non-visual drawing properties and group shape routes, each as a dispatch route
 * and a plain route.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class GroupShapeDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public GroupShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The shape route is listed before its dispatch route here, the reverse of the
                // dispatch-then-route order used for the other two pairs. No set-handled or
                // name-list route is included.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<ShapeRoute>().Handle,
                                  _container.Resolve<ShapeDispatchRoute>().Handle,
                                  _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>().Handle,
                                  _container.Resolve<NonVisualDrawingPropertiesRoute>().Handle,
                                  _container.Resolve<GroupShapeDispatchRoute>().Handle,
                                  _container.Resolve<GroupShapeRoute>().Handle,
                              };
            }

            return _routes;
        }
    }
}
