/*
 * Creates once, and caches, five handlers for old shape content: the set-handled, text box content
 * dispatch, old shape dispatch, old shape and signature line routes, in that order.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class OldShapeDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public OldShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // A null field means the list has not been built yet.
            if (_routes == null)
            {
                // The text box content dispatch route is placed before the old shape routes, and
                // the signature line route closes the list.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<SetEntityHandledRoute>().Handle,

                                  _container.Resolve<TextBoxContentDispatchRoute>().Handle,
                                  
                                  _container.Resolve<OldShapeDispatchRoute>().Handle,
                                  _container.Resolve<OldShapeRoute>().Handle,
                                  
                                  _container.Resolve<SignatureLineRoute>().Handle,
                              };
            }

            return _routes;
        }
    }
}
