/*
 * Builds the ordered list of endnote route handlers, resolved from the shared container.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class EndnotesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public EndnotesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The list is built on the first call and the same instance is returned afterwards, so
            // the three routes are resolved once, when first asked for, and not at construction.
            return _routes ??
                   (_routes =
                       new List<Action<Entity>>
                       {
                            _container.Resolve<EndnoteDispatchRoute>().Handle,
                            _container.Resolve<EndnoteRoute>().Handle,
                            _container.Resolve<EndnotesDispatchRoute>().Handle
                       });
        }
    }
}
