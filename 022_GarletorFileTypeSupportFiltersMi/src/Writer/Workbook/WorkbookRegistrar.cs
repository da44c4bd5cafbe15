/*
 * Wires up the workbook-writing services in the container. Each registration is a factory lambda
 * whose argument is the container itself, used to resolve constructor dependencies. The parser
 * receives the dispatcher configuration that registers the workbook routes. Those routes write
 * through WorkbookWriterContext, the one instance here shared with WorkbookWriter, and coordinate
 * through a DispatchContext handled flag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Themes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    internal static class WorkbookRegistrar
    {
        public static void Register(Container container)
        {
            // A single instance means the routes and WorkbookWriter operate on the same context,
            // and the routes write to that context's WorkbookWriter property.
            container.Register(_ => new WorkbookWriterContext())
                     .AsSingleInstance();
            // The container itself is passed so the configuration can resolve its routes later,
            // when Configure is called.
            container.Register(_ => new WorkbookDispatcherConfiguration(_));
            // IPersistentFileConversionProperties is passed as the Resolve method group rather
            // than a resolved instance. The writer therefore gets a delegate, and the value is
            // resolved only when the writer invokes it. WorkbookRelsWriter below receives it the
            // same way.
            container.Register(_ => new WorkbookWriter(
                                   _.Resolve<IPersistentFileConversionProperties>,
                                   _.Resolve<ExcelWriterContext>(),
                                   _.Resolve<WorkbookWriterContext>(),
                                   _.Resolve<WorksheetWriterContext>(),
                                   _.Resolve<WorkbookParser>(),
                                   _.Resolve<IFileService>()));
            container.Register(_ => new WorkbookRelsWriter(
                                   _.Resolve<IPersistentFileConversionProperties>,
                                   _.Resolve<ExcelWriterContext>(),
                                   _.Resolve<IXmlDocumentService>(),
                                   _.Resolve<IFileService>()));
            container.Register(_ => new StylesWriter(
                                   _.Resolve<ExcelWriterContext>(),
                                   _.Resolve<IXmlDocumentService>(),
                                   _.Resolve<IFileService>(),
                                   _.Resolve<StylesWriterContext>(),
                                   _.Resolve<ExcelFontMappingService>()));
            container.Register(_ => new PersonsWriter(
                                   _.Resolve<ExcelWriterContext>(),
                                   _.Resolve<IFileService>(),
                                   _.Resolve<PersonsWriterContext>(),
                                   _.Resolve<IXmlDocumentService>()));
            container.Register(_ => new ExcelThemeWriter(
                                   _.Resolve<ExcelWriterContext>(),
                                   _.Resolve<ThemeWriterService>()));
            // The parser is handed the dispatcher configuration, so the workbook routes, from
            // worksheet names to the calcPr rewrite and the fallback writer, can be registered on
            // a dispatcher.
            container.Register(_ => new WorkbookParser(
                                   _.Resolve<ExcelWriterContext>(),
                                   _.Resolve<WorkbookDispatcherConfiguration>(),
                                   _.Resolve<IFileService>(),
                                   _.Resolve<Core.Parser.DispatchingParserService>()));
            container.Register(_ => new WorkbookFallbackWriterRoute(
                                   _.Resolve<DispatchContext>(),
                                   _.Resolve<WorkbookWriterContext>()));
            container.Register(_ => new WorksheetRoute(
                                   _.Resolve<WorksheetWriterContext>(),
                                   _.Resolve<XlsxTextConversionService>()));
            // The handled flag this route sets reaches the fallback route only if both resolve the
            // same DispatchContext instance.
            container.Register(_ => new CalculationPropertiesRoute(
                                   _.Resolve<WorkbookWriterContext>(),
                                   _.Resolve<DispatchContext>()));
        }

    }
}
