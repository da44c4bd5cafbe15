/*
 * Dispatcher setup for a timeline cache file: Configure takes the generic DispatchRoute and the
 * two timeline-cache routes from the container and registers them, so each entity read from the
 * cache file is offered to these routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
	/// Dispatches the entities from the timelineCache.xml file.
	/// </summary>
	internal class TimelineCacheDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public TimelineCacheDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
            dispatcher.RegisterRoute(_container.Resolve<TimelineCacheDefinitionRoute>());
            dispatcher.RegisterRoute(_container.Resolve<PivotTableTimelineCacheRoute>());
        }
    }
}
