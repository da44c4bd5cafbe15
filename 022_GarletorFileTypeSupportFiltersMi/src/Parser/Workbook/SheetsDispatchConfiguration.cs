/*
 * Builds the list of routes offered while inside the sheets element: SheetsDispatchRoute and
 * SheetRoute, resolved from the container.
 */
#region

using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    internal class SheetsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public SheetsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built on the first call and cached, so later calls return the same
            // instance. SheetsDispatchRoute takes this configuration in its constructor, and
            // resolving it here rather than in the constructor lets the two refer to each other.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<SheetsDispatchRoute>(),
                _container.Resolve<SheetRoute>()
            });
        }
    }
}
