/*
 * Sets up the container so that resolving ArchiveParser yields the full package reader, composed
 * from the part-path identifier and the workbook, theme, styles, shared strings and worksheets
 * parsers. The shared strings and worksheets parsers read their parts through
 * DispatchingParserService and IFileService. StylesParser works through StylesExtractor and its
 * fonts, cell formats and indexed colors extractors, while FormattingMapper combines the framework
 * service with FontColorMapper over the theme and styles contexts. Register has to run before
 * anything registered here is resolved.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    /// <summary>
    /// Registers what reads the package as a whole: the archive parser and the parsers of its
    /// parts in their order, the dispatch configurations of the read and the pre-read, the
    /// active dispatch routes (starting from the default configuration), the progress tracker
    /// and the styles.
    /// </summary>
    internal static class ExcelArchiveRegistrar
    {
        public static void Register(Container container)
        {
            // Each factory lambda runs only when its type is resolved, so ArchiveParser can name
            // parsers such as StylesParser that are registered further down.
            container.Register(c => new ArchivePartPathsIdentifierParser(c.Resolve<ThemeContext>(), c.Resolve<StylesContext>(),
                c.Resolve<PersonsContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<XlsxDocumentPropertiesParserContext>(),
                c.Resolve<IXmlDocumentService>(), c.Resolve<ProgressTracker>()));
            container.Register(c => new ArchiveParser(c.Resolve<ArchivePartPathsIdentifierParser>(), c.Resolve<XlsxDocumentPropertiesParser>(),
                c.Resolve<WorkbookRelationshipsIdentifier>(), c.Resolve<WorkbookPathIdentifier>(), c.Resolve<WorkbookParser>(),
                c.Resolve<ThemeParser>(), c.Resolve<StylesParser>(), c.Resolve<SharedStringsParser>(), c.Resolve<WorksheetsParser>(),
                c.Resolve<ProgressTracker>()));
            container.Register(c => new SharedStringsParser(c.Resolve<ExcelParserContext>(), c.Resolve<IFileService>(),
                c.Resolve<DispatchingParserService>(), c.Resolve<ProgressTracker>()));
            container.Register(c => new WorksheetsParser(c.Resolve<ExcelParserContext>(), c.Resolve<IFileService>(),
                c.Resolve<DispatchingParserService>(), c.Resolve<ProgressTracker>()));

            // These configurations receive the container itself rather than dependencies resolved
            // here.
            container.Register(c => new ExcelParserConfiguration(c));
            container.Register(c => new PreReadConfiguration(c));
            container.Register(c => new DefaultDispatchConfiguration(c));
            // One shared instance, seeded with the default configuration, so
            // NotHandledElementRoute and every other resolver of this service see the same set of
            // active routes.
            container.Register(c => new ActiveDispatchRoutesService(c.Resolve<DefaultDispatchConfiguration>())).AsSingleInstance();
            // Also one shared instance: the identifier, archive, shared strings, worksheets and
            // styles parsers all report into this same tracker.
            container.Register(c => new ProgressTracker(c.Resolve<SharedContext>(), c.Resolve<IProgressReporter>(), c.Resolve<IFileService>())).AsSingleInstance();
            container.Register(c => new NotHandledDispatchConfiguration(c));
            // Takes the shared active routes service together with the configuration for elements
            // no other route handled.
            container.Register(c => new NotHandledElementRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<NotHandledDispatchConfiguration>()));
            container.Register(c => new SetEntityHandledRoute(c.Resolve<DispatchContext>()));

            container.Register(c => new StylesParser(c.Resolve<StylesContext>(), c.Resolve<IXmlDocumentService>(), c.Resolve<StylesExtractor>(), c.Resolve<ProgressTracker>()));
            container.Register(c => new StylesExtractor(c.Resolve<StylesContext>(), c.Resolve<FontsExtractor>(), c.Resolve<CellFormatsExtractor>(), c.Resolve<IndexedColorsExtractor>()));
            container.Register(c => new FontsExtractor());
            container.Register(c => new CellFormatsExtractor(c.Resolve<StylesContext>()));
            container.Register(c => new IndexedColorsExtractor());
            // FontColorMapper reads both the theme and the styles contexts, the same contexts the
            // part-path identifier parser receives.
            container.Register(c => new FontColorMapper(c.Resolve<ThemeContext>(), c.Resolve<StylesContext>()));
            container.Register(c => new FormattingMapper(c.Resolve<GarletorFrameworkService>(), c.Resolve<FontColorMapper>()));
        }
    }
}
