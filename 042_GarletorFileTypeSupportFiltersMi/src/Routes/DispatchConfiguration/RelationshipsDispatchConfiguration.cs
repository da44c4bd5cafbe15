/*
 * Provides the two-route list for relationship content: a relationship route followed by a
 * relationships dispatch route. Both are resolved from the container on the first Routes call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class RelationshipsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public RelationshipsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Later calls return the cached list without touching the container again, so the same
            // route objects are reused for the life of this configuration instance.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<RelationshipRoute>(),
                _container.Resolve<RelationshipsDispatchRoute>()
            });
        }
    }
}
