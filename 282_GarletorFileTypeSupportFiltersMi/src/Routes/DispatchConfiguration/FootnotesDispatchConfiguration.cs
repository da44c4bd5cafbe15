/*
 * Lazily builds and caches the footnote handler list, each entry resolved from the container. The
 * list holds a footnote dispatch route, a footnote route, and then a dispatch route for the
 * footnotes part.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class FootnotesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public FootnotesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The assignment inside the null-coalescing expression runs only while the field is
            // null, so the container resolves these routes once per instance.
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<FootnoteDispatchRoute>().Handle,
                _container.Resolve<FootnoteRoute>().Handle,
                _container.Resolve<FootnotesDispatchRoute>().Handle
            });
        }
    }
}
