/*
 * Supplies the dispatch route list for core properties, which holds a single entry: the Handle
 * method of the CorePropertiesRoute resolved from the container.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class CorePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public CorePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The list is built on the first call and cached. The route is resolved from the
            // container once, and every later call returns the same list instance.
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<CorePropertiesRoute>().Handle
                };
            }

            return _routes;
        }
    }
}
