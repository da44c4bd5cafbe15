/*
 * Builds the list of entity routes that TableColumnsDispatchRoute passes to
 * ActiveDispatchRoutesService.Process for a tableColumns element. Besides itself and
 * TableColumnRoute, the list holds TableColumnDispatchRoute, which leads into the per-column
 * configuration. The list is resolved on the first call and cached after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableColumnsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _handlers;

        public TableColumnsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved only once per configuration instance, and later calls return
            // the same list object.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TableColumnsDispatchRoute>(),
                    _container.Resolve<TableColumnRoute>(),
                    _container.Resolve<TableColumnDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
