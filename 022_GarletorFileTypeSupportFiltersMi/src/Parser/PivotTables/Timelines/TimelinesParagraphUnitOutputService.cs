/*
 * Turns a completed Timeline into paragraph units sent to the bilingual content handler. The
 * caption output creates a translatable unit holding the caption text plus the timeline's path,
 * name and cache metadata. The structure output sends a unit carrying only the cache metadata. The
 * handler is fetched through the stored Func on every send.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    /// <summary>
    /// Sends the paragraph units for timelines, if needed.
    /// </summary>
    internal class TimelinesParagraphUnitOutputService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly System.Func<IBilingualContentHandler> _contentHandler;

        public TimelinesParagraphUnitOutputService(GarletorFrameworkService garletorFrameworkService,
            System.Func<IBilingualContentHandler> contentHandler)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
        }

        public void OutputParagraphUnitForTimelineCaption(Timeline timeline)
        {
            var captionText = timeline.Caption;

            // A timeline with no caption produces no unit, and its cache definition is not
            // touched.
            if (string.IsNullOrEmpty(captionText))
                return;

            var captionSourceText = _garletorFrameworkService.CreateText(captionText);
            var captionParagraphUnit = _garletorFrameworkService.CreateParagraphUnit("garletor:caption");

            captionParagraphUnit.Source.Add(captionSourceText);
            SetTimelineMetadata(captionParagraphUnit, timeline);

            _contentHandler().ProcessParagraphUnit(captionParagraphUnit);
        }

        private void SetTimelineMetadata(IParagraphUnit captionParagraphUnit, Timeline timeline)
        {
            captionParagraphUnit.SetDefaultContextMetadata(
                "TimelineFilePathRelativeToWorksheet", timeline.TimelineFileRelativePath);

            captionParagraphUnit.SetDefaultContextMetadata(TimelineConstants.TimelineNameMetaKey, timeline.Name);

            SetTimelineCacheRelatedMetada(captionParagraphUnit, timeline);
        }

        /// <summary>
        /// Expects timeline.CacheDefinition to be set, as TimelineRoute does once a cache is found,
        /// because it is dereferenced without a check. Cache name and file path are written
        /// unconditionally, while the pivot-table name and sheet id are added only when present.
        /// </summary>
        private void SetTimelineCacheRelatedMetada(IParagraphUnit captionParagraphUnit, Timeline timeline)
        {
            captionParagraphUnit.SetDefaultContextMetadata(TimelineConstants.TimelineCacheNameMetaKey, timeline.CacheDefinition.CacheName);
            captionParagraphUnit.SetDefaultContextMetadata(
                "TimelineCacheFilePath", timeline.CacheDefinition.FileRelativePath);

            // Whitespace-only pivot-table names are skipped here, whereas the sheet id below is
            // only checked for null or empty, so a whitespace-only id is still written.
            if (!string.IsNullOrWhiteSpace(timeline.CacheDefinition.PivotTableName))
            {
                captionParagraphUnit.SetDefaultContextMetadata("PivotTableName",
                    timeline.CacheDefinition.PivotTableName);
            }

            if (!string.IsNullOrEmpty(timeline.CacheDefinition.PivotTableSheetId))
            {
                captionParagraphUnit.SetDefaultContextMetadata(TimelineConstants.PivotTableSheetIdMetaKey,
                    timeline.CacheDefinition.PivotTableSheetId);
            }
        }

        public void OutputStructureParagraphUnitForTimeline(Timeline timeline)
        {
            // Structure units get only the cache-related metadata, not the timeline name or file
            // path.
            var structureParagraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            SetTimelineCacheRelatedMetada(structureParagraphUnit, timeline);
            _contentHandler().ProcessParagraphUnit(structureParagraphUnit);
        }
    }
}
