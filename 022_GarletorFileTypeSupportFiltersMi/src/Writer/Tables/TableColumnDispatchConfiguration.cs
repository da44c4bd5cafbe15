/*
 * Builds the list of entity routes that TableColumnDispatchRoute passes to
 * ActiveDispatchRoutesService.Process for a tableColumn element. The list holds the route for
 * tableColumn itself, calculated column formulas and totals row formulas. It is resolved from the
 * container on the first call and then cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableColumnDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _handlers;

        public TableColumnDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built once, so later calls get the same list and the same resolved
            // instances.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TableColumnDispatchRoute>(),
                    _container.Resolve<CalculatedColumnFormulaRoute>(),
                    _container.Resolve<TotalsRowFormulaRoute>()
                };
            }

            return _handlers;
        }
    }
}
