/*
 * Gives the route list for a ruby tag: the ruby base dispatch route, the ruby tag dispatch route
 * and a set-handled route, in that order. The list is resolved from the container on the first
 * Routes call and cached for later calls.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class RubyTagDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _routes;

        public RubyTagDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Caching through ?? means the same three route objects are returned each time.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<RubyBaseTagDispatchRoute>(),
                _container.Resolve<RubyTagDispatchRoute>(),
                _container.Resolve<SetEntityHandledRoute>()
            });
        }
    }
}
