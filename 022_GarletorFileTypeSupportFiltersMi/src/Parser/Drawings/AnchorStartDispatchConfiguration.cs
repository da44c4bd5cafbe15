/*
 * Supplies the routes that are active inside a from element: the start-anchor column and row
 * readers, plus AnchorStartDispatchRoute, which recognises the from element itself.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorStartDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public AnchorStartDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved on first use and the same list instance is returned
            // afterwards. Route instances therefore persist for as long as this configuration
            // object does.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<AnchorStartColumnRoute>(),
                    _container.Resolve<AnchorStartRowRoute>(),
                    _container.Resolve<AnchorStartDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
