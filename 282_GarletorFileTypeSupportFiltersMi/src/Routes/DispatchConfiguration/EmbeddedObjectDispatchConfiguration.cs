/*
 * Supplies the handler list for an embedded object entity, resolving SetEntityHandledRoute,
 * EmbeddedObjectDispatchRoute, SaveEmbeddedObjectInnerXmlRoute and EmbeddedObjectRoute from the
 * container in that order. Routes resolves them only on its first call and caches the list in
 * _routes for reuse.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class EmbeddedObjectDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public EmbeddedObjectDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>().Handle,
                _container.Resolve<EmbeddedObjectDispatchRoute>().Handle,
                _container.Resolve<SaveEmbeddedObjectInnerXmlRoute>().Handle,
                _container.Resolve<EmbeddedObjectRoute>().Handle
            });
        }
    }
}
