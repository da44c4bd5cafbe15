/*
 * Provides the handlers for smart tag entities: TextRunDispatchRoute, SmartTagDispatchRoute and
 * MarkSmartTagChildrenAsHandledRoute, in that order.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class SmartTagDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public SmartTagDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The ?? operator returns the cached list when _routes is set; otherwise the
            // assignment builds the list, stores it and yields it, so the container resolves these
            // routes only when the field is null, the same caching the other configurations write
            // as an if block.
            return _routes ??
                   (_routes = new List<Action<Entity>>
                                  {
                                      _container.Resolve<TextRunDispatchRoute>().Handle,
                                      _container.Resolve<SmartTagDispatchRoute>().Handle,
                                      _container.Resolve<MarkSmartTagChildrenAsHandledRoute>().Handle
                                  });
        }
    }
}
