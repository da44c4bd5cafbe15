/*
 * Supplies a dispatch configuration whose route list is built from the container on first request
 * and then reused. The list holds three handlers, run in order: mark the entity handled, dispatch
 * hyperlinks, then handle the hyperlink.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class HyperlinkInsideTableOfContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public HyperlinkInsideTableOfContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The routes are resolved once; later calls return the same list instance, so any
            // change made to it persists.
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>().Handle,
                _container.Resolve<HyperlinkDispatchRoute>().Handle,
                _container.Resolve<HyperlinkRoute>().Handle
            });
        }
    }
}
