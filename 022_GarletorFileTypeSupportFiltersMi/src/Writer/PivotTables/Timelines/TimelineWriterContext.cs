/*
 * Holds the state shared by timeline writing: timelines grouped by the relative path of their
 * file, cache definitions keyed by cache file path, and the markup writer for the part being
 * written. TimelinesParagraphUnitRoute fills it while paragraph units arrive. TimelineFileWriter
 * later enumerates both path sets, while the routes look up entries by name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineWriterContext
	{
		private readonly Dictionary<string, List<Timeline>> _timelinesPerFiles;
		private readonly Dictionary<string, TimelineCache> _timelineCaches;

		public MarkupWriter MarkupWriter { get; set; }

		public TimelineWriterContext()
		{
			_timelinesPerFiles = new Dictionary<string, List<Timeline>>();
			_timelineCaches = new Dictionary<string, TimelineCache>();
		}

		public void AddTimeline(Timeline timeline)
		{
			string timelineFileRelativePath = timeline.TimelineFileRelativePath;
			if (!_timelinesPerFiles.ContainsKey(timelineFileRelativePath))
			{
				_timelinesPerFiles.Add(timelineFileRelativePath, new List<Timeline>());
			}

			_timelinesPerFiles[timelineFileRelativePath].Add(timeline);

			StoreTimelineCache(timeline.CacheDefinition);
		}

		public void StoreTimelineCache(TimelineCache timelineCacheDefinition)
		{
			// The first cache stored for a path is kept, and later ones for the same path are
			// ignored. For example, two timelines that share one cache file keep only the first
			// TimelineCache object, so a later sourceName update applies to that object. A cache
			// without a file path is never stored.
			if (!string.IsNullOrEmpty(timelineCacheDefinition.FileRelativePath) &&
				!_timelineCaches.ContainsKey(timelineCacheDefinition.FileRelativePath))
			{
				_timelineCaches.Add(timelineCacheDefinition.FileRelativePath, timelineCacheDefinition);
			}
		}

		public IEnumerable<string> GetTimelineCacheFilePaths()
		{
			return _timelineCaches.Keys;
		}

		public TimelineCache GetCacheDefinition(string name)
		{
			// Linear scan that returns the first cache whose CacheName matches, or null if none
			// does.
			foreach (var timelineCache in _timelineCaches.Values)
			{
				if (timelineCache.CacheName == name)
				{
					return timelineCache;
				}
			}

			return null;
		}

		public IEnumerable<string> GetTimelineFileRelativePaths()
		{
			return _timelinesPerFiles.Keys;
		}

		public Timeline Get(string name,
							string cacheName)
		{
			// Searches every file's list and returns the first timeline whose name and cache name
			// both match.
			foreach (var timelines in _timelinesPerFiles.Values)
			{
				var timeline = timelines.FirstOrDefault(t => t.Name == name && t.CacheDefinition.CacheName == cacheName);
				if (timeline != null)
				{
					return timeline;
				}
			}

			return null;
		}
	}
}
