/*
 * Registers in the container the factories that read pivot tables. These cover a route for a
 * sheet's pivot tables and the parsers for pivot table definition and pivot cache definition
 * parts, with their dispatch configurations and routes. They also cover routes for a cache's
 * source (a worksheet or a consolidation of ranges) and fields, routes for the workbook's pivot
 * caches, the paragraph unit output service and, through TimelineRegistrar, the timelines. Most of
 * these routes take the PivotTableParserContext, the one registration here made a single instance,
 * so what one route stores there the others can read.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    /// <summary>
    /// Registers what reads the pivot tables of a sheet: their definitions and the cache
    /// definitions they name (source, fields), the pivot caches of the workbook part, the
    /// paragraph unit output, and the timelines.
    /// </summary>
    internal static class PivotTablesRegistrar
    {
        public static void Register(Container container)
        {
            // A single shared instance, so the sheet, definition and cache routes all work on one
            // context.
            container.Register(c => new PivotTableParserContext()).AsSingleInstance();
            // The sheet-level route is the one given the definition parser, linking the sheet to
            // the definition parts.
            container.Register(c => new PivotTablesRoute(c.Resolve<ExcelParserContext>(), c.Resolve<WorksheetRelationshipsContext>(),
                c.Resolve<PivotTableParserContext>(), c.Resolve<PivotTableDefinitionParser>()));
            container.Register(c => new PivotTableDefinitionParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(),
                c.Resolve<PivotTableDefinitionDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));
            // Dispatch configurations take the container itself, from which they can resolve their
            // routes.
            container.Register(c => new PivotTableDefinitionDispatcherConfiguration(c));
            container.Register(c => new PivotTableDefinitionDispatchConfiguration(c));
            container.Register(c => new PivotTableDefinitionDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<EntityScopeContext>(),
                c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<PivotTableDefinitionDispatchConfiguration>()));
            // The definition route holds the cache definition parser, linking each definition to
            // the cache definition part.
            container.Register(c => new PivotTableDefinitionRoute(c.Resolve<EntityScopeContext>(), c.Resolve<PivotTableParserContext>(),
                c.Resolve<XlsxTextConversionService>(), c.Resolve<PivotCacheDefinitionParser>(), c.Resolve<CellRangeVisibilityChecker>()));
            container.Register(c => new PivotTableDefinitionExtensionRoute(c.Resolve<ExcelParserContext>(), c.Resolve<PivotTableParserContext>(),
                c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new PivotTableLocationRoute(c.Resolve<PivotTableParserContext>()));

            container.Register(c => new PivotCacheDefinitionParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(),
                c.Resolve<PivotCacheDefinitionDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));
            container.Register(c => new PivotCacheDefinitionDispatcherConfiguration(c));
            container.Register(c => new PivotCacheDefinitionDispatchConfiguration(c));
            container.Register(c => new PivotCacheDefinitionDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<EntityScopeContext>(),
                c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<PivotCacheDefinitionDispatchConfiguration>()));
            // The cache source and the consolidation elements each have a dispatch configuration
            // and dispatch route of their own, registered alongside the routes for the worksheet
            // source, the consolidation and its range sets.
            container.Register(c => new CacheSourceDispatchConfiguration(c));
            container.Register(c => new CacheSourceDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<CacheSourceDispatchConfiguration>()));
            container.Register(c => new CacheSourceRoute(c.Resolve<PivotTableParserContext>()));
            container.Register(c => new CacheFieldRoute(c.Resolve<PivotTableParserContext>()));
            container.Register(c => new WorksheetSourceRoute(c.Resolve<PivotTableParserContext>()));
            container.Register(c => new ConsolidationDispatchConfiguration(c));
            container.Register(c => new ConsolidationDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<ConsolidationDispatchConfiguration>()));
            container.Register(c => new ConsolidationRoute(c.Resolve<PivotTableParserContext>()));
            container.Register(c => new RangeSetRoute(c.Resolve<PivotTableParserContext>()));

            // These read the pivot caches listed in the workbook part; PivotCacheRoute takes both
            // the Excel and the pivot table contexts.
            container.Register(c => new PivotCachesDispatchConfiguration(c));
            container.Register(c => new PivotCachesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(),
                c.Resolve<PivotCachesDispatchConfiguration>()));
            container.Register(c => new PivotCacheRoute(c.Resolve<ExcelParserContext>(), c.Resolve<PivotTableParserContext>()));

            // Resolves the handler as a Func, which the service calls each time it outputs a unit.
            container.Register(c => new PivotTableParagraphUnitOutputService(c.Resolve<Func<IBilingualContentHandler>>(), c.Resolve<GarletorFrameworkService>()));

            // Timelines register their own parts through their own registrar.
            TimelineRegistrar.Register(container);
        }
    }
}
