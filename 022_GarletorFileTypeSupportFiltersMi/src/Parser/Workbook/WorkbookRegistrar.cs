/*
 * Adds to the container the factories that read the workbook part. Two identifiers locate the
 * workbook and its relationships with RelationshipsFileProcessor. WorkbookParser runs the
 * dispatch. Three dispatch levels (workbook, sheets, defined names) are each registered as a
 * configuration and a route. Every dispatch route is built from the shared DispatchContext and
 * ActiveDispatchRoutesService together with its own configuration. Each registration is a lambda,
 * so an object is built only when it is resolved.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    /// <summary>
    /// Registers what reads the workbook part: where it is and what it relates to, its parser,
    /// and the routes of its properties, sheets and defined names.
    /// </summary>
    internal static class WorkbookRegistrar
    {
        public static void Register(Container container)
        {
            // IPersistentFileConversionProperties is passed as a method group and is not called.
            // The identifier therefore receives a delegate and resolves the properties only when
            // it invokes that delegate.
            container.Register(c => new WorkbookPathIdentifier(c.Resolve<IPersistentFileConversionProperties>, c.Resolve<ExcelParserContext>(),
                c.Resolve<RelationshipsFileProcessor>()));
            // The same delegate is passed here, but as the second argument; WorkbookPathIdentifier
            // takes it first.
            container.Register(c => new WorkbookRelationshipsIdentifier(c.Resolve<ExcelParserContext>(), c.Resolve<IPersistentFileConversionProperties>,
                c.Resolve<RelationshipsFileProcessor>()));
            container.Register(c => new WorkbookParser(c.Resolve<ExcelParserContext>(), c.Resolve<IFileService>(),
                c.Resolve<DispatchingParserService>(), c.Resolve<ProgressTracker>()));

            // Each dispatch configuration receives the container itself. The route on the next
            // line resolves that configuration along with the shared dispatch services.
            container.Register(c => new WorkbookDispatchConfiguration(c));
            container.Register(c => new WorkbookDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<WorkbookDispatchConfiguration>()));
            container.Register(c => new WorkbookPropertiesTagRoute(c.Resolve<ExcelParserContext>()));
            container.Register(c => new SheetsDispatchConfiguration(c));
            container.Register(c => new SheetsDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<SheetsDispatchConfiguration>()));
            // SheetRoute and DefinedNameContentRoute are the only element routes here that also
            // take XlsxTextConversionService.
            container.Register(c => new SheetRoute(c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));

            container.Register(c => new DefinedNamesDispatchConfiguration(c));
            container.Register(c => new DefinedNamesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DefinedNamesDispatchConfiguration>()));
            container.Register(c => new DefinedNameRoute(c.Resolve<ExcelParserContext>()));
            container.Register(c => new DefinedNameContentRoute(c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
        }
    }
}
