/*
 * Adds the factories that read sheets to the container. These are a shared
 * WorksheetRelationshipsContext, a CellLocationService, and the routes run around each sheet:
 * structure info before and after, the sheet-name unit, and relationship loading. It also adds the
 * worksheet and chartsheet dispatch with nested columns, sheet data and row levels, plus the
 * data-validation routes, including a pre-read dispatch. The view, column, row and validation
 * routes all work on ExcelParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.InlineDataValidation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    /// <summary>
    /// Registers what reads a sheet: the routes before and after its entities (its structure,
    /// its name, its relationships), the dispatch of its columns, sheet data and rows, its view,
    /// and its data validations (read once ahead of all sheets, then with each).
    /// </summary>
    internal static class WorksheetRegistrar
    {
        public static void Register(Container container)
        {
            // AsSingleInstance makes every resolution return one shared context, so the
            // relationships that LoadWorksheetRelationshipsRoute loads into it are seen by
            // anything else that resolves it. This is the only registration in this method marked
            // that way.
            container.Register(c => new WorksheetRelationshipsContext()).AsSingleInstance();
            // CellLocationService has no dependencies. RowRoute receives it, further down.
            container.Register(c => new CellLocationService());

            // The pre-process and post-process structure-info routes share ContextInfoService.
            container.Register(c => new WorksheetStructureInfoPreProcessRoute(c.Resolve<ContextInfoService>()));
            container.Register(c => new WorksheetStructureInfoPostProcessRoute(c.Resolve<ContextInfoService>()));
            // Func<IBilingualContentHandler> is resolved here, so SheetNameRoute gets a factory
            // and asks for the handler each time it emits a unit.
            container.Register(c => new SheetNameRoute(c.Resolve<System.Func<IBilingualContentHandler>>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<ContextInfoContext>()));
            // Relationship loading writes into the shared WorksheetRelationshipsContext registered
            // above, using RelationshipsFileProcessor.
            container.Register(c => new LoadWorksheetRelationshipsRoute(c.Resolve<WorksheetRelationshipsContext>(), c.Resolve<RelationshipsFileProcessor>()));

            container.Register(c => new WorksheetDispatchConfiguration(c));
            container.Register(c => new WorksheetDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<WorksheetDispatchConfiguration>()));
            // Chartsheets are dispatched with WorksheetDispatchConfiguration, the same
            // configuration that worksheets use.
            container.Register(c => new ChartsheetDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<WorksheetDispatchConfiguration>()));
            container.Register(c => new SheetViewRoute(c.Resolve<ExcelParserContext>()));
            // Columns, sheet data and rows each get a configuration and a route. Each route is
            // built from the shared DispatchContext and ActiveDispatchRoutesService plus its own
            // configuration.
            container.Register(c => new ColumnsDispatchConfiguration(c));
            container.Register(c => new ColumnsDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ColumnsDispatchConfiguration>()));
            container.Register(c => new ColumnRoute(c.Resolve<ExcelParserContext>()));
            container.Register(c => new SheetDataDispatchConfiguration(c));
            container.Register(c => new SheetDataDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<SheetDataDispatchConfiguration>()));
            container.Register(c => new RowDispatchConfiguration(c));
            container.Register(c => new RowDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<RowDispatchConfiguration>()));
            // RowRoute combines the parser context with the CellLocationService registered above.
            container.Register(c => new RowRoute(c.Resolve<ExcelParserContext>(), c.Resolve<CellLocationService>()));

            // DataValidationRoute and DataValidationFormula1ContentRoute take
            // XlsxTextConversionService; DataValidationFormulaRoute works on ExcelParserContext
            // alone.
            container.Register(c => new DataValidationRoute(c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new DataValidationFormulaRoute(c.Resolve<ExcelParserContext>()));
            container.Register(c => new DataValidationFormula1ContentRoute(c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new PreReadDispatchConfiguration(c));
            // PreReadDispatchRoute is built from its configuration alone. Unlike every other
            // dispatch route here, it takes no DispatchContext or ActiveDispatchRoutesService.
            container.Register(c => new PreReadDispatchRoute(c.Resolve<PreReadDispatchConfiguration>()));
            container.Register(c => new PreReadDataValidationRoute(c.Resolve<ExcelParserContext>()));
            // Among the pre-read routes, only PreReadCellDataValidationRoute also takes
            // XlsxTextConversionService.
            container.Register(c => new PreReadCellDataValidationRoute(c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new PreReadFormulaContentRoute(c.Resolve<ExcelParserContext>()));
            container.Register(c => new PreReadFormulaOneTextLengthContent(c.Resolve<ExcelParserContext>()));
        }
    }
}
