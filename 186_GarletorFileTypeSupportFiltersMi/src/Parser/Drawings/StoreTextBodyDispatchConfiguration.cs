/*
 * Lists the routes active inside a text body: the txBody start-tag route, a catch-all route that
 * stores every entity, the txBody dispatch route, and the route for hyperlinks inside the text
 * body.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class StoreTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public StoreTextBodyDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built on the first call and then cached. StoreTextBodyEntityRoute
            // accepts any entity, so it overlaps every other route in this list.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<StoreTextBodyRoute>(),
                _container.Resolve<StoreTextBodyEntityRoute>(),
                _container.Resolve<StoreTextBodyDispatchRoute>(),
                _container.Resolve<HyperlinkInsideTextBodyRoute>()
            });
        }
    }
}
