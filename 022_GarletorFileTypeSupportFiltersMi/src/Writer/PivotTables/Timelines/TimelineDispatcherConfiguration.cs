/*
 * Sets up the dispatcher for timeline parts: the caption-rewriting timeline route, followed by the
 * fallback route that writes all other entities unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public TimelineDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TimelineRoute>());
			// The fallback route comes second because it skips entities that the timeline route
			// flagged as handled.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TimelineFallbackWriterRoute>());
		}
	}
}
