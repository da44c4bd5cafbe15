/*
 * Supplies the routes that are active inside a slicers element: the nested slicers dispatch route
 * and the route that reads each slicer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicersDispatchConfiguration: IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public SlicersDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built on the first call and reused afterward. Resolving lazily here,
            // rather than in the constructor, avoids a cycle: SlicersDispatchRoute itself needs
            // this configuration in its constructor.
            _handlers = _handlers ?? new List<IRoute<Entity>>
            {
                _container.Resolve<SlicersDispatchRoute>(),
                _container.Resolve<SlicerRoute>(),
            };

            return _handlers;
        }
    }
}
