/*
 * Supplies the ordered routes for dispatching entities of the footnotes part: a footnote dispatch
 * route, a footnote route and a footnotes dispatch route, each resolved from the container. The
 * list is built lazily on the first request, and that same cached list is returned afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class FootnotesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        public FootnotesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // Routes are resolved only on the first call; later calls return the stored list
            // without touching the container.
            return _routes ?? (_routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>
            {
                _container.Resolve<FootnoteDispatchRoute>(),
                _container.Resolve<FootnoteRoute>(),
                _container.Resolve<FootnotesDispatchRoute>()
            });
        }
    }
}
