/*
 * Builds on first call, and caches, the handler list for old picture content. The set-handled
 * route comes first and the old picture dispatch route last. In between come the old picture, old
 * group, old shape and old shape representations routes, one shape dispatch route and the text box
 * content dispatch route.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class OldPictureDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public OldPictureDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Resolution happens here. If the container cannot supply any of these types, that
                // shows up on the first Routes call rather than in the constructor.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<SetEntityHandledRoute>().Handle,

                                  _container.Resolve<OldPictureRoute>().Handle,

                                  _container.Resolve<OldGroupDispatchRoute>().Handle,
                                  _container.Resolve<OldGroupRoute>().Handle,

                                  _container.Resolve<OldShapeDispatchRoute>().Handle,
                                  _container.Resolve<OldShapeRoute>().Handle,
                                  _container.Resolve<OldShapeRepresentationsDispatchRoute>().Handle,
                                  _container.Resolve<OldShapeRepresentationsRoute>().Handle,
                                  _container.Resolve<ShapeDispatchRoute>().Handle,
                                  
                                  _container.Resolve<TextBoxContentDispatchRoute>().Handle,

                                  _container.Resolve<OldPictureDispatchRoute>().Handle,
                              };
            }

            return _routes;
        }
    }
}
