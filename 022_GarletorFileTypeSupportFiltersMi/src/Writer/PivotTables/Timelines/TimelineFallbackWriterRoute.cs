/*
 * Writes each entity unchanged to the timeline markup writer unless a preceding route has already
 * written it. CanHandle accepts everything, so this route is the catch-all in both timeline
 * dispatchers.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineFallbackWriterRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly TimelineWriterContext _timelineWriterContext;

		public TimelineFallbackWriterRoute(DispatchContext dispatchContext,
										   TimelineWriterContext timelineWriterContext)
		{
			_dispatchContext = dispatchContext;
			_timelineWriterContext = timelineWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// The flag comes from TimelineRoute or TimelineCacheDefinitionRoute. Clearing it
			// resets the state so that it cannot suppress the following entity.
			if (_dispatchContext.IsEntityHandled)
			{
				_dispatchContext.InvalidateEntityHandled();
				return;
			}

			_timelineWriterContext.MarkupWriter.Write(entity.ToString());
		}
	}
}
