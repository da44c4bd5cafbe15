/*
 * Dispatcher setup for a timeline file: Configure registers the generic DispatchRoute and
 * TimelineRoute. Both are resolved from the container when Configure runs, so every entity of the
 * file is offered to them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
	/// Dispatches the entities from the given timeline file.
	/// </summary>
	internal class TimelineDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public TimelineDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
            dispatcher.RegisterRoute(_container.Resolve<TimelineRoute>());
        }
    }
}
