/*
 * Registers the pivot table writer, its routes and its dispatch configurations with the container,
 * and hands timeline registrations to TimelineRegistrar. Only PivotTableWriterContext is
 * registered as a single instance, so every route that resolves it shares one set of current
 * cache, current table, markup writer and handled flag. Each factory lambda runs only when its
 * type is resolved, so a registration may depend on a type registered further down, such as the
 * context used by PivotFieldRoute.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal static class PivotTablesRegistrar
    {
        public static void Register(Container container)
        {
            // Resolves the shared context, which is registered as a single instance on the next
            // line.
            container.Register(c => new PivotFieldRoute(c.Resolve<PivotTableWriterContext>()));

            container.Register(c => new PivotTableWriterContext()).AsSingleInstance();

            // Receives the same context instance as every other pivot route, so it sees the table
            // that PivotTablesWriter set as current.
            container.Register(c => new PivotTableParagraphUnitRoute(
                c.Resolve<PivotTableWriterContext>(),
                c.Resolve<Core.Services.ParagraphUnitTextExtractor>()));

            // The two dispatcher configurations given here decide which routes handle the cache
            // definition parts and the table definition parts.
            container.Register(c => new PivotTablesWriter(
                c.Resolve<ExcelWriterContext>(),
                c.Resolve<PivotTableWriterContext>(),
                c.Resolve<ExcelTargetFileWriter>(),
                c.Resolve<PivotCacheDefinitionDispatcherConfiguration>(),
                c.Resolve<PivotTableDefinitionDispatcherConfiguration>()));

            // Receives the container itself rather than resolved routes, so it can resolve its own
            // routes when it needs them.
            container.Register(c => new PivotCacheDefinitionDispatcherConfiguration(c));

            container.Register(c => new PivotCacheDefinitionDispatchConfiguration(c));

            container.Register(c => new PivotCacheDefinitionDispatchRoute(
                c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<Core.Context.EntityScopeContext>(),
                c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                c.Resolve<PivotCacheDefinitionDispatchConfiguration>()));

            container.Register(c => new PivotCacheDefinitionRoute(
                c.Resolve<Core.Context.EntityScopeContext>(),
                c.Resolve<PivotTableWriterContext>()));

            container.Register(c => new PivotCacheDefinitionNamespacesRoute(
                c.Resolve<PivotTableWriterContext>(),
                c.Resolve<Core.Services.XmlNamespaceService>()));

            container.Register(c => new PivotTableFallbackWriterRoute(c.Resolve<PivotTableWriterContext>()));

            // Shares PivotSourceSheetReferenceUpdater with RangeSetRoute, so both rewrite source
            // sheet references the same way.
            container.Register(c => new WorksheetSourceRoute(
                c.Resolve<PivotTableWriterContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<TableWriterContext>(),
                c.Resolve<PivotSourceSheetReferenceUpdater>()));

            container.Register(c => new PivotSourceSheetReferenceUpdater(
                c.Resolve<SheetNamesWriterContext>(),
                c.Resolve<WorksheetWriterContext>(),
                c.Resolve<Common.Text.XlsxTextConversionService>()));

            container.Register(c => new CacheFieldRoute(
                c.Resolve<PivotTableWriterContext>(),
                c.Resolve<Worksheet.WorksheetWriterContext>(),
                c.Resolve<SharedStrings.SharedStringsWriterContext>(),
                c.Resolve<SharedStringTextFilter>(),
                c.Resolve<Func<Core.Services.MessageReporterService>>(),
                c.Resolve<TableWriterContext>()));

            container.Register(c => new CacheFieldsRoute(c.Resolve<PivotTableWriterContext>()));

            container.Register(c => new CacheSourceDispatchConfiguration(c));

            container.Register(c => new CacheSourceDispatchRoute(
                c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                c.Resolve<CacheSourceDispatchConfiguration>()));

            container.Register(c => new ConsolidationDispatchConfiguration(c));

            container.Register(c => new ConsolidationDispatchRoute(
                c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                c.Resolve<ConsolidationDispatchConfiguration>()));

            // Uses the same updater as WorksheetSourceRoute to rewrite the sheet references inside
            // rangeSet elements.
            container.Register(c => new RangeSetRoute(
                c.Resolve<PivotTableWriterContext>(),
                c.Resolve<PivotSourceSheetReferenceUpdater>()));

            container.Register(c => new ConsolidationRoute(c.Resolve<PivotTableWriterContext>()));

            container.Register(c => new PivotTableDefinitionDispatcherConfiguration(c));

            container.Register(c => new PivotTableDefinitionExtensionRoute(c.Resolve<PivotTableWriterContext>()));

            TimelineRegistrar.Register(container);
        }
    }
}
