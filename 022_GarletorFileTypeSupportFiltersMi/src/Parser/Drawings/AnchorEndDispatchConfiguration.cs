/*
 * Supplies the routes that are active inside a to element: the end-anchor column and row readers,
 * plus AnchorEndDispatchRoute, which recognises the to element itself.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorEndDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public AnchorEndDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved from the container on the first call only. Later calls
            // return the same list instance, so any change a caller makes to it persists.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<AnchorEndColumnRoute>(),
                    _container.Resolve<AnchorEndRowRoute>(),
                    _container.Resolve<AnchorEndDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}
