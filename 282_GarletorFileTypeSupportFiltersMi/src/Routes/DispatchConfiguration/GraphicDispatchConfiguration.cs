/*
 * Provides a cached list of three handlers for a graphic entity: the graphic data dispatch route,
 * the graphic dispatch route, and a name-list route that receives the known entity names.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class GraphicDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public GraphicDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Holds only the DrawingML a:graphicData element name. Adding names here widens what the
        /// last handler is given.
        /// </summary>
        private readonly string[] _knownEntities = { "a:graphicData" };

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<GraphicDataDispatchRoute>().Handle,

                                  _container.Resolve<GraphicDispatchRoute>().Handle,

                                  _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                              };
            }

            return _routes;
        }
    }
}
