/*
 * Lists the routes used for the workbook part, one for each top-level section that is processed.
 * These are the workbook element itself, sheets, pivot caches, extension list, workbookPr and
 * defined names.
 */
#region

using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    internal class WorkbookDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public WorkbookDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The six routes are resolved on the first call and cached in _handlers, so every
            // later call returns the same list. WorkbookDispatchRoute, which takes this
            // configuration, appears in its own list. Resolving lazily keeps that mutual reference
            // out of the constructor.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<WorkbookDispatchRoute>(),
                _container.Resolve<SheetsDispatchRoute>(),
                _container.Resolve<PivotCachesDispatchRoute>(),
                _container.Resolve<ExtensionListDispatchRoute>(),
                _container.Resolve<WorkbookPropertiesTagRoute>(),
                _container.Resolve<DefinedNamesDispatchRoute>() 
            });
        }
    }
}
