/*
 * Starts a new timeline cache each time a timelineCacheDefinition opening tag is read. The cache
 * is named from the element's name attribute and tied to the cache file the context is currently
 * parsing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    internal class TimelineCacheDefinitionRoute : IRoute<Entity>
    {
        private readonly TimelineParserContext _timelineContext;

        public TimelineCacheDefinitionRoute(TimelineParserContext timelineContext)
        {
            _timelineContext = timelineContext;
        }

        public bool CanHandle(Entity entity)
        {
            if(!entity.LocalNameIs("timelineCacheDefinition") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            string name = entity.GetAttributeValueOrEmpty("name");

            // PrepareTimelineCache is called before the assignments, which write to CurrentCache.
            // The file path is taken from the context's RelativeTimelineCacheFilePath as it stands
            // at this moment.
            _timelineContext.PrepareTimelineCache();
            _timelineContext.CurrentCache.CacheName        = name;
            _timelineContext.CurrentCache.FileRelativePath = _timelineContext.RelativeTimelineCacheFilePath;
        }
    }
}
