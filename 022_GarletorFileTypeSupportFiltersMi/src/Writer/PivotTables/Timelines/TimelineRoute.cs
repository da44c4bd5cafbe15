/*
 * Replaces the caption attribute of a timeline start tag with the translated caption recorded for
 * that timeline. CanHandle accepts only timeline start tags that have a caption. Handle finds the
 * recorded timeline by its name and cache attributes, flags the entity as handled and writes a
 * clone with the new caption. Tags without a recorded timeline are left to the fallback route,
 * which writes them unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly TimelineWriterContext _timelineWriterContext;

		public TimelineRoute(DispatchContext dispatchContext,
							 TimelineWriterContext timelineWriterContext)
		{
			_dispatchContext = dispatchContext;
			_timelineWriterContext = timelineWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("timeline")
				|| entity.IsEndTag())
			{
				return false;
			}

			if (!entity.HasAttribute("caption"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			Timeline timeline = GetRecordedTimeline(entity);
			if (timeline == null)
			{
				return;
			}

			_dispatchContext.SetEntityHandled();

			Entity clone = entity.Clone();
			clone.SetAttribute("caption", timeline.Caption);
			_timelineWriterContext.MarkupWriter.Write(clone.ToString());
		}

		private Timeline GetRecordedTimeline(Entity entity)
		{
			// Name alone is not the key; the lookup pairs it with the cache name, as
			// TimelineWriterContext.Get does.
			string name = entity.GetAttributeValue("name");
			string cacheName = entity.GetAttributeValue("cache");
			return _timelineWriterContext.Get(name, cacheName);
		}
	}
}
