/*
 * Tag, attribute and metadata-key strings for timelines, their caches and the pivot tables they
 * refer to.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    internal static class TimelineConstants
    {
        //timelines related tags
        public const string TimelineCacheRefTag = "timelineCacheRef";
        public const string TimelineCacheDefinitionTag = "timelineCacheDefinition";
        /// <summary>
        /// TimelineCacheNameAttr and NameAttr are both "name" but belong to different elements.
        /// </summary>
        public const string TimelineCacheNameAttr = "name";

        /// <summary>
        /// These hold the same strings as SlicerConstants.PivotTableSlicerTag and
        /// SlicerCacheTabIdAttribute.
        /// </summary>
        public const string PivotTableTag = "pivotTable";
        public const string TabIdAttr = "tabId";
        public const string NameAttr = "name";

        //drawing timeline ref tags
        public const string TimelineRefTag = "timelineRef";
        public const string TimelineTag = "timeline";
        public const string CaptionAttr = "caption";
        public const string CacheAttr = "cache";

        //metadata keys
        public const string TimelineFilePathRelativeToWorksheetMetaKey = "TimelineFilePathRelativeToWorksheet";
        public const string TimelineNameMetaKey = "TimelineName";
        public const string TimelineCacheNameMetaKey = "TimelineCacheName";
        /// <summary>
        /// Same key string as SlicerConstants.PivotTableNameMetaKey, so timelines and slicers share
        /// one key string.
        /// </summary>
        public const string PivotTableNameMetaKey = "PivotTableName";
        public const string PivotTableSheetIdMetaKey = "PivotTableSheetId";
        public const string TimelineCacheFilePathMetaKey = "TimelineCacheFilePath";

        //drawing timeline ref tags
        public const string DrawingTimelineRefTag = "timeslicer";
    }
}
