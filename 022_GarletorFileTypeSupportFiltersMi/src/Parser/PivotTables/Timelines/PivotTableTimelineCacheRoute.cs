/*
 * Records which pivot table the timeline cache being built belongs to, using the name and tabId
 * attributes of a pivotTable opening tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    internal class PivotTableTimelineCacheRoute : IRoute<Entity>
    {
        private readonly TimelineParserContext _timelineContext;

        public PivotTableTimelineCacheRoute(TimelineParserContext timelineContext)
        {
            _timelineContext = timelineContext;
        }

        public bool CanHandle(Entity entity)
        {
            if(!entity.LocalNameIs("pivotTable") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // This writes into CurrentCache, which TimelineCacheDefinitionRoute fills after
            // calling PrepareTimelineCache, so it expects a cache definition element to have been
            // handled first. A missing name becomes an empty string.
            _timelineContext.CurrentCache.PivotTableName    = entity.GetAttributeValueOrEmpty("name");
            _timelineContext.CurrentCache.PivotTableSheetId = entity.GetAttributeValue("tabId");
        }
    }
}
