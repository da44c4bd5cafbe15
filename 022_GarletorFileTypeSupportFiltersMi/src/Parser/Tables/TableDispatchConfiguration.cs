/*
 * Supplies the routes used while inside a table element: TableDispatchRoute,
 * ExtensionListDispatchRoute and TableColumnRoute, in that order. They are resolved from the
 * container once and then cached.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public TableDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Routes are resolved on first call rather than in the constructor, and
            // TableDispatchRoute itself takes this configuration as a dependency. Later calls
            // return the same list and the same route instances.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TableDispatchRoute>(),
                    _container.Resolve<ExtensionListDispatchRoute>(),
                    _container.Resolve<TableColumnRoute>()
                };
            }

            return _handlers;
        }
    }
}
