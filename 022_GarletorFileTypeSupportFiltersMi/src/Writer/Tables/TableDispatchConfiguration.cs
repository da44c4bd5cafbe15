/*
 * Builds the list of entity routes that TableDispatchRoute passes to
 * ActiveDispatchRoutesService.Process for a table element. The list holds TableDispatchRoute,
 * TableRoute, the tableColumns dispatch route and an extension-list dispatch route. The list is
 * resolved from the container on the first call and cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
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
            // The lazy build means the routes are resolved when Routes is first called, not when
            // the configuration is constructed.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TableDispatchRoute>(),
                    _container.Resolve<TableRoute>(),
                    _container.Resolve<TableColumnsDispatchRoute>(),
                    _container.Resolve<ExtensionListDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
