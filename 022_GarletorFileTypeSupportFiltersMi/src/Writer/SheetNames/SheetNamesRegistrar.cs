/*
 * Wires the sheet-name writer types into the container. Only the writer context is registered as a
 * single instance, so the validator, fixer dependencies, formula updater and routes resolved here
 * all read and write the same translated-name maps. Each registration is a lambda that runs only
 * when its type is resolved, which lets the routes name the validator and fixer even though those
 * are registered further down.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames.ReferenceUpdate;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames
{
    internal static class SheetNamesRegistrar
    {
        public static void Register(Container container)
        {
            // Single instance, so names stored while writing are visible to later lookups from
            // other routes.
            container.Register(c => new SheetNamesWriterContext()).AsSingleInstance();
            container.Register<WorksheetNameWriterRoute>(c => new WorksheetNameWriterRoute(
                c.Resolve<Core.Context.DispatchContext>(),
                c.Resolve<WorkbookWriterContext>(),
                c.Resolve<SheetNamesWriterContext>(),
                c.Resolve<SheetNameValidator>(),
                c.Resolve<Common.Text.XlsxTextConversionService>()));
            container.Register<WorksheetNameParagraphUnitRoute>(c =>
                new WorksheetNameParagraphUnitRoute(
                    c.Resolve<SheetNamesWriterContext>(), c.Resolve<SheetNameValidator>(),
                    c.Resolve<SheetNameFixer>(), 
                    c.Resolve<Core.Services.ParagraphUnitTextExtractor>()));
            // The method group c.Resolve<MessageReporterService> is passed as a Func rather than
            // called, so the reporter is resolved only when the validator or fixer invokes it.
            container.Register(c => new SheetNameValidator(c.Resolve<SheetNamesWriterContext>(), c.Resolve<Core.Services.MessageReporterService>));
            container.Register(c => new SheetNameFixer(c.Resolve<Core.Services.MessageReporterService>));
            // Receives the shared context so formula updates can use the translated sheet names
            // stored there.
            container.Register(c => new SheetNameFormulaUpdater(c.Resolve<SheetNamesWriterContext>()));
            container.Register(c => new SheetReferenceInWorkbookUpdateRoute(
                    c.Resolve<Core.Context.EntityScopeContext>(),
                    c.Resolve<WorkbookWriterContext>(),
                    c.Resolve<Core.Context.DispatchContext>(),
                    c.Resolve<SheetNameFormulaUpdater>(),
                    c.Resolve<Common.Text.XlsxTextConversionService>())
            );
        }
    }
}
