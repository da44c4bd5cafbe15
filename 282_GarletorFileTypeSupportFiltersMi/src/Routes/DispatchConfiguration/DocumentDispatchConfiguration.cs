/*
 * Supplies the route list for the document level, which holds a single handler: the Handle method
 * of a BodyDispatchRoute taken from the shared container. The list is built on the first call to
 * Routes and reused afterwards.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class DocumentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes first runs; after that it holds the cached one-item list.
        /// </summary>
        private List<Action<Entity>> _emptyList;

        public DocumentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Virtual, so a subclass can replace the list it returns.
        /// </summary>
        public virtual List<Action<Entity>> Routes()
        {
            if (_emptyList == null)
            {
                _emptyList = new List<Action<Entity>>
                                {
                                    _container.Resolve<BodyDispatchRoute>().Handle
                                };
            }

            return _emptyList;
        }
    }
}
