/*
 * Registers the container factories for the timeline parsing chain. These cover the relation
 * routes that follow timelineRef and timelineCacheRef, the parsers and dispatcher configurations
 * they use, the routes that fill TimelineParserContext, and the service that turns finished
 * timelines into paragraph units. Each factory lambda resolves its dependencies only when it is
 * invoked. The dispatcher configurations receive the container itself, so they resolve their
 * routes when Configure runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Registers the timeline related services in the container.
    /// </summary>
    internal static class TimelineRegistrar
    {
        public static void Register(Container container)
        {
            // The content handler is passed as the Resolve method group, which becomes a Func, so
            // a handler is resolved each time the output service needs one rather than once at
            // construction.
            container.Register(c => new TimelinesParagraphUnitOutputService(
                c.Resolve<GarletorFrameworkService>(), c.Resolve<Framework.BilingualApi.IBilingualContentHandler>));

            // The only registration marked single instance here. The relation routes, the cache
            // routes and TimelineRoute all resolve TimelineParserContext, and they must share the
            // same caches, timelines and paths.
            container.Register(c => new TimelineParserContext()).AsSingleInstance();
            container.Register(c => new TimelineCacheRelationRoute(
                c.Resolve<ExcelParserContext>(),
                c.Resolve<TimelineCacheParser>(),
                c.Resolve<TimelineParserContext>()));
            container.Register(c => new TimelineCacheParser(
                c.Resolve<IFileService>(),
                c.Resolve<Core.Parser.DispatchingParserService>(),
                c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>(),
                c.Resolve<TimelineCacheDispatcherConfiguration>()));
            container.Register(c => new TimelineCacheDispatcherConfiguration(c));
            container.Register(c => new TimelineCacheDefinitionRoute(c.Resolve<TimelineParserContext>()));
            container.Register(c => new PivotTableTimelineCacheRoute(c.Resolve<TimelineParserContext>()));
            container.Register(c => new TimelineParser(
                c.Resolve<IFileService>(),
                c.Resolve<Core.Parser.DispatchingParserService>(),
                c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>(),
                c.Resolve<TimelineDispatcherConfiguration>()));
            container.Register(c => new TimelineDispatcherConfiguration(c));

            container.Register(c => new TimelineRelationRoute(
                c.Resolve<ExcelParserContext>(),
                c.Resolve<WorksheetRelationshipsContext>(),
                c.Resolve<TimelineParserContext>(),
                c.Resolve<TimelineParser>()));
            container.Register(c => new TimelineRoute(
                c.Resolve<TimelineParserContext>(),
                c.Resolve<XlsxTextConversionService>()));
        }
    }
}
