using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Related to the Excel/timeline*.xml files.
    /// </summary>
    internal class TimelineParserContext
    {
        /// <summary>
        /// Stores the timelineCache states.
        /// A problem - every timeline stores its associated cache as string (the cache name).
        /// And because there may be several timelineCache.xml files, we need to associate the
        /// timeline with the actually parsed timelineCache.
        /// So, it seems that the following is happening:
        /// Whenever we parse a timelineCache.xml, we register it in this place.
        /// After we parse a timeline, and it contains a cache with a name,
        /// we try to find the needed timelineCache registered earlier.
        /// </summary>
        private readonly List<TimelineCache> _timelineCacheList = new List<TimelineCache>();

        /// <summary>
        /// Timelines are kept in the order they were prepared. TimelineRoute finds them by name, so
        /// with duplicate names only the first is filled in.
        /// </summary>
        private readonly List<Timeline> _timelines = new List<Timeline>();

        /// <summary>
        /// Keeps the relative path of the timeline file.
        /// This information is passed to the paragraph unit of the timeline, and is used in the structure view.
        /// The path is relative to the root of the zip. Example: "xl/timelines/timeline1.xml".
        /// </summary>
        public string RelativePathToWorksheet { get; set; }

        /// <summary>
        /// Gets the current states of the timelines cache.
        /// </summary>
        public TimelineCache CurrentCache => _timelineCacheList.Last();

        /// <summary>
        /// Returns all prepared timelines.
        /// </summary>
        public IEnumerable<Timeline> Timelines => _timelines;

        /// <summary>
        /// Keeps the relative path of the timelineCache file.
        /// This information is passed to the paragraph unit of the timeline, and is used in the structure view.
        /// The path is relative to the root of the zip. Example: "Excel/timelineCache1.xml".
        /// </summary>
        public string RelativeTimelineCacheFilePath { get; set; }

        /// <summary>
        /// Each parsed timelineCache.xml gets a new entry, and CurrentCache then refers to it.
        /// </summary>
        public void PrepareTimelineCache()
        {
            _timelineCacheList.Add(new TimelineCache());
        }

        /// <summary>
        /// The timeline is added right away. Its caption and cache are filled in later by
        /// TimelineRoute.
        /// </summary>
        public Timeline PrepareTimeline(string name)
        {
            var timeline = new Timeline
            {
                Name = name
            };
            _timelines.Add(timeline);

            return timeline;
        }

        /// <summary>
        /// Returns null when no registered cache has this name. Caches must be parsed before the
        /// timelines that reference them.
        /// </summary>
        public TimelineCache GetCacheByName(string cacheReference)
        {
            return _timelineCacheList.FirstOrDefault(c => c.CacheName == cacheReference);
        }
    }
}
