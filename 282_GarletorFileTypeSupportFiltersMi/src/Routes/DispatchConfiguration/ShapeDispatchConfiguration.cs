/*
 * Assembles the handlers for shape entities: SetEntityHandledRoute first, then dispatch routes for
 * text box content and shape properties, then non-visual drawing properties and the shape itself,
 * each written as a dispatch route followed by its plain route. Routes builds this seven-entry
 * list once and returns it on later calls.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class ShapeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes first runs; then holds the cached seven routes.
        /// </summary>
        private List<Action<Entity>> _routes;

        public ShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>> { _container.Resolve<SetEntityHandledRoute>().Handle,

           _container.Resolve<TextBoxContentDispatchRoute>().Handle,
           _container.Resolve<ShapePropertiesDispatchRoute>().Handle,

           _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>().Handle,
           _container.Resolve<NonVisualDrawingPropertiesRoute>().Handle,

           _container.Resolve<ShapeDispatchRoute>().Handle,
           _container.Resolve<ShapeRoute>().Handle
       };
            }

            return _routes;
        }
    }
}
