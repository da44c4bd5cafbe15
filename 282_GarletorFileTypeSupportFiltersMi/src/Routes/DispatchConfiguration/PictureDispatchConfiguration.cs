/*
 * Assembles on first use, and caches, six handlers for picture content. The set-handled route
 * comes first, then the non-visual drawing properties dispatch and plain routes, the shape picture
 * properties dispatch route, and the picture dispatch and plain routes.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class PictureDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public PictureDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Each Handle delegate is bound to the instance the container returns at this
                // point. Whatever lifetime the container gives these route types is therefore
                // fixed in this list for the life of this object.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<SetEntityHandledRoute>().Handle,

                                  _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>().Handle,
                                  _container.Resolve<NonVisualDrawingPropertiesRoute>().Handle,

                                  _container.Resolve<ShapePicturePropertiesDispatchRoute>().Handle,
                                  _container.Resolve<PictureDispatchRoute>().Handle,
                                  _container.Resolve<PictureRoute>().Handle,
                              };
            }

            return _routes;
        }
    }
}
