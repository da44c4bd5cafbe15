/*
 * Builds on first use, and then reuses, a four-handler list for old shape representations.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class OldShapeRepresentationsDispatchConfiguration:IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public OldShapeRepresentationsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Here the text box content dispatch route comes before the set-handled route,
                // while the other old shape configurations list the set-handled route first. The
                // representations dispatch route and plain route follow.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<TextBoxContentDispatchRoute>().Handle,

                                  _container.Resolve<SetEntityHandledRoute>().Handle,
                                  _container.Resolve<OldShapeRepresentationsDispatchRoute>().Handle,
                                  _container.Resolve<OldShapeRepresentationsRoute>().Handle
                              };
            }

            // Returns the same list instance on every call after the first.
            return _routes;
        }
    }
}
