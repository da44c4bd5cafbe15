/*
 * Supplies the two handlers for relationship entities, RelationshipRoute followed by
 * RelationshipsDispatchRoute, each resolved from the container. The list is built on the first
 * Routes call and the same instance is returned after that.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class RelationshipsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until first use; callers share the list this holds, so adding to or removing from
        /// it changes what every later Routes call returns.
        /// </summary>
        private List<Action<Entity>> _routes;

        public RelationshipsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<RelationshipRoute>().Handle,
                                  _container.Resolve<RelationshipsDispatchRoute>().Handle
                              };
            }

            return _routes;
        }
    }
}
