/*
 * Supplies the route list for ShapeNonVisualPropertiesDispatchRoute, built once from the container
 * on the first request and then reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ShapeNonVisualPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ShapeNonVisualPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers != null)
                return _handlers;

            // Unlike the picture counterpart, it has no hyperlink route and adds
            // DrawingNonVisualPropertiesDispatchRoute and DrawingNonVisualShapePropertiesRoute.
            // Its own dispatch route comes first and needs this configuration, which is why the
            // list is built lazily.
            _handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<ShapeNonVisualPropertiesDispatchRoute>(),
                _container.Resolve<DrawingNonVisualPropertiesRoute>(),
                _container.Resolve<DrawingNonVisualPropertiesDispatchRoute>(),
                _container.Resolve<DrawingNonVisualShapePropertiesRoute>()
            };
            
            return _handlers;
        }
    }
}
