/*
 * Builds the routes for entities met inside an alternate-content block: its choice and fallback
 * branches, its end, and a block-level dispatch route. The list is resolved from the container on
 * the first call to Routes and cached in _routes, so every later call returns that same instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class AlternateContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public AlternateContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Routes are kept in this fixed order: the choice and fallback pairs, then the end
            // route, then AlternateContentDispatchRoute last. The blank line only groups them.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<AlternateContentChoiceRoute>(),
                _container.Resolve<AlternateContentChoiceDispatchRoute>(),
                _container.Resolve<AlternateContentFallbackDispatchRoute>(),
                _container.Resolve<AlternateContentFallbackRoute>(),

                _container.Resolve<AlternateContentEndRoute>(),
                _container.Resolve<AlternateContentDispatchRoute>()
            });
        }
    }
}
