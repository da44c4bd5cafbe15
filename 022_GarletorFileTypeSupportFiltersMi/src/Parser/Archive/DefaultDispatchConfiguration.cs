/*
 * Supplies the list of dispatch routes for the main parse, built lazily from the container. The
 * first call to Routes resolves five routes, for workbook, shared string table, shared strings
 * namespace, worksheet and chartsheet entities, and caches the list. Later calls return that same
 * list instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    internal class DefaultDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// This is null until Routes is first called. After that it holds the one list handed to
        /// every caller, so a change made to the returned list is seen by all later callers.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public DefaultDispatchConfiguration (Container container)
        {
            _container = container;
        }
        
        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<WorkbookDispatchRoute>(),
                    _container.Resolve<SharedStringTableDispatchRoute>(),
                    _container.Resolve<SharedStringsXmlNamespaceRoute>(),
                    _container.Resolve<WorksheetDispatchRoute>(),
                    _container.Resolve<ChartsheetDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}
