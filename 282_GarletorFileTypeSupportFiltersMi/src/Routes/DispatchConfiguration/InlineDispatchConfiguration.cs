/*
 * Creates on first use, and caches, the handlers for an inline drawing. The set-handled route
 * comes first, then the graphic dispatch route, then the document properties dispatch and plain
 * routes, with the inline dispatch route last.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class InlineDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public InlineDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Routes are taken from the container only on this first call. Every later call
            // returns the cached list without touching the container.
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<SetEntityHandledRoute>().Handle,
                                  
                                  _container.Resolve<GraphicDispatchRoute>().Handle,

                                  _container.Resolve<DocPropertiesDispatchRoute>().Handle, 
                                  _container.Resolve<DocPropertiesRoute>().Handle,
                                  
                                  _container.Resolve<InlineDispatchRoute>().Handle,
                              };
            }

            return _routes;
        }
    }
}
