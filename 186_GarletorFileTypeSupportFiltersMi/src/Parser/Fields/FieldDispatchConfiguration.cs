/*
 * Supplies the routes used while the contents of a field element are dispatched: entity
 * collection, handling of the field's start and end, nested field dispatch and field text. The
 * list is resolved once and cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    internal class FieldDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Core.Routes.IRoute<Core.Infrastructure.MarkupReader.Entity>> _handlers;

        public FieldDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Core.Routes.IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // The list is built lazily because FieldDispatchRoute's factory resolves this
            // configuration. The cached list keeps the same route instances across calls.
            if (_handlers == null)
            {
                _handlers = new List<Core.Routes.IRoute<Core.Infrastructure.MarkupReader.Entity>>
                {
                    _container.Resolve<CollectFieldEntitiesRoute>(),
                    _container.Resolve<FieldRoute>(),
                    _container.Resolve<FieldDispatchRoute>(),
                    _container.Resolve<FieldTextRoute>()
                };
            }

            return _handlers;
        }
    }
}
