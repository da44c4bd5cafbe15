/*
 * Lists the routes for a diagram's shape properties element, in this order: the 2D transform
 * dispatch route, a route setting the entity as handled, and the shape properties dispatch route.
 * The list and its resolved route instances are created on the first Routes call and reused
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    class DiagramShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DiagramShapePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Building only when null means the container is asked for these routes once per
            // configuration instance.
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<Objects2DTransformDispatchRoute>().Handle,
                    _container.Resolve<SetEntityHandledRoute>().Handle,
                    _container.Resolve<DiagramShapePropertiesDispatchRoute>().Handle,
                };
            }

            return _routes;
        }
    }
}
