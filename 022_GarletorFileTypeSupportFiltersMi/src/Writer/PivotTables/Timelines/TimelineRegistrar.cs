/*
 * Registers the timeline writer types in the container. TimelineWriterContext is the only one
 * registered as a single instance. That lets the paragraph route that fills it, the routes that
 * read it and the file writer that sets its MarkupWriter all share one state object.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal static class TimelineRegistrar
	{
		public static void Register(Container container)
		{
			// It must remain a single instance: timelines recorded while paragraphs are handled
			// are looked up later when the files are written.
			container
				.Register(c => new TimelineWriterContext())
				.AsSingleInstance();

			container
				.Register(c => new TimelinesParagraphUnitRoute(c.Resolve<TimelineWriterContext>(),
															   c.Resolve<ParagraphUnitTextExtractor>()));

			container
				.Register(c => new TimelineFileWriter(c.Resolve<ExcelWriterContext>(),
													  c.Resolve<TimelineWriterContext>(),
													  c.Resolve<TimelineDispatcherConfiguration>(),
													  c.Resolve<TargetFileWriter>(),
													  c.Resolve<TimelineCacheDispatcherConfiguration>()));

			// The dispatcher configurations receive the container itself and resolve their routes
			// only when Configure runs.
			container.Register(c => new TimelineCacheDispatcherConfiguration(c));

			container.Register(c => new TimelineCacheDefinitionRoute(c.Resolve<TimelineWriterContext>(),
																	   c.Resolve<DispatchContext>(),
																	   c.Resolve<PivotTableWriterContext>()));

			container
				.Register(c => new TimelineDispatcherConfiguration(c));

			container.Register(c => new TimelineFallbackWriterRoute(c.Resolve<DispatchContext>(),
																	c.Resolve<TimelineWriterContext>()));

			container.Register(c => new TimelineRoute(c.Resolve<DispatchContext>(), c.Resolve<TimelineWriterContext>()));
		}
	}
}
