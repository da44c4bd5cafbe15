/*
 * Sets up the dispatcher for timeline cache parts: the cache definition route, which rewrites
 * matching start tags, then the fallback route, which writes every other entity unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineCacheDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public TimelineCacheDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TimelineCacheDefinitionRoute>());
			// The fallback route comes second and relies on the handled flag set by the route
			// above.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TimelineFallbackWriterRoute>());
		}
	}
}
