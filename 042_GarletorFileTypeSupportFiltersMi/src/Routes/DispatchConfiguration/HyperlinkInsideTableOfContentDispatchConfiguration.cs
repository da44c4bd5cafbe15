/*
 * Supplies the three routes used for a hyperlink inside a table of contents:
 * SetEntityHandledRoute, then the hyperlink dispatch route and the hyperlink route. They are
 * resolved from the container on the first Routes call and cached for the rest of the instance's
 * life.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class HyperlinkInsideTableOfContentDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public HyperlinkInsideTableOfContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Compared with the general hyperlink configuration, this list has no run, math or
                // content-control routes and no name list for MarkEntityAsHandledRoute.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<HyperlinkDispatchRoute>(), 
                    _container.Resolve<HyperlinkRoute>()
                };
            }

            return _routes;
        }
    }
}
