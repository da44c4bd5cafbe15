/*
 * Builds on first use, and then caches, the handler list for graphic data content, taking each
 * handler from the container. It covers picture, shape, group, canvas, text box and diagram
 * routes, including the route types whose names begin with Old. It also includes a name-list route
 * that receives the single diagram element name below.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class GraphicDataDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public GraphicDataDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Holds one DrawingML diagram element name, which is passed to the name-list route when
        /// the list is first built.
        /// </summary>
        private readonly string[] _graphicDataContent = new string[] { "dgm:relIds" };

        public List<Action<Entity>> Routes()
        {
            // The null check guards the build, so the container is asked for each route only once
            // per instance.
            if (_routes == null)
            {
                // The set-handled route opens this list. The graphic data dispatch route comes
                // last, after the name-list route. The graphic configuration does the reverse and
                // puts it first.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<SetEntityHandledRoute>().Handle,

                                  _container.Resolve<PictureDispatchRoute>().Handle,
                                  _container.Resolve<PictureRoute>().Handle,

                                  _container.Resolve<ShapeDispatchRoute>().Handle,
                                  _container.Resolve<ShapeRoute>().Handle,
                                  _container.Resolve<OldShapeDispatchRoute>().Handle,
                                  _container.Resolve<OldShapeRoute>().Handle,
                                  _container.Resolve<OldShapeRepresentationsDispatchRoute>().Handle,
                                  _container.Resolve<OldShapeRepresentationsRoute>().Handle,

                                  _container.Resolve<GroupDispatchRoute>().Handle,
                                  _container.Resolve<GroupRoute>().Handle,
                                  
                                  _container.Resolve<CanvasDispatchRoute>().Handle,
                                  _container.Resolve<CanvasRoute>().Handle,

                                  _container.Resolve<OldGroupDispatchRoute>().Handle,
                                  _container.Resolve<OldGroupRoute>().Handle,

                                  _container.Resolve<TextBoxContentDispatchRoute>().Handle,
                                  _container.Resolve<DiagramRoute>().Handle,

                                  _container.Resolve<MarkEntityAsHandledRoute, string[]>(_graphicDataContent).Handle,
                                  _container.Resolve<GraphicDataDispatchRoute>().Handle,
                              };
            }

            return _routes;
        }
    }
}
