/*
 * Completes timelines from a timeline file's timeline elements. A timeline is filled in only when
 * three conditions hold: it has a non-empty caption, its cache attribute names a cache already
 * registered in TimelineParserContext, and a timeline with the same name was already prepared
 * there. Otherwise the element is skipped without error. The caption is converted as
 * attribute-value text before it is stored.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Connects the actual timelines with the timeline cache objects.
    /// </summary>
    internal class TimelineRoute : IRoute<Entity>
    {
        private readonly TimelineParserContext _timelineContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public TimelineRoute(TimelineParserContext timelineContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _timelineContext = timelineContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Examples: 
            // <timeline name="Datum (Jahre)1" cache="Timeline_Datum__Jahre_3" caption="Datum (Jahre)2" />
            // <timeline name="Datum (Jahre)2" cache="Timeline_Datum__Jahre_5" caption="Datum (Jahre)2" />
            if (!entity.LocalNameIs("timeline") || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var caption = entity.GetAttributeValue("caption");
            if (string.IsNullOrEmpty(caption))
                return;

            var cacheReference = entity.GetAttributeValue("cache");
            // Caches are matched by exact CacheName, and the first match wins; with the example
            // above, cache="Timeline_Datum__Jahre_3" finds only the cache registered under that
            // name.
            var timelineCache = _timelineContext.GetCacheByName(cacheReference);
            if (timelineCache == null)
                return;

            // A missing name becomes empty and then matches only a timeline prepared with an empty
            // name; when names are duplicated, the first prepared timeline is updated.
            var timelineName = entity.GetAttributeValueOrEmpty("name");
            var timeline = _timelineContext.Timelines.FirstOrDefault(t => t.Name == timelineName);
            if (timeline == null)
                return;

            timeline.Caption = _xlsxTextConversionService.ConvertForwardForAttributeValue(caption);
            timeline.CacheDefinition = timelineCache;
            timeline.TimelineFileRelativePath = _timelineContext.RelativePathToWorksheet;
        }
    }
}
