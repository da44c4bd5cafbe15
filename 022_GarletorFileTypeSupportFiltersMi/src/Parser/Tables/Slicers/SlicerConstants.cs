/*
 * Tag, attribute and metadata-key strings for slicers, their caches and linked pivot tables.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal static class SlicerConstants
    {
        // slicer cache tags
        public const string SlicerCacheRelationTag = "slicerCache";
        public const string SlicerCacheDefinitionTag = "slicerCacheDefinition";
        /// <summary>
        /// Same "pivotTable" string as TimelineConstants.PivotTableTag.
        /// </summary>
        public const string PivotTableSlicerTag = "pivotTable";

        // slicer cache attributes
        public const string SlicerCacheNameAttribute = "name";
        public const string SlicerCacheTabIdAttribute = "tabId";
        public const string PivotTableNameAttribute = "name";
        public const string SourceNameAttribute = "sourceName";

        // slicer tags
        public const string SlicerRelationTag = "slicer";
        public const string SlicersTag = "slicers";
        public const string SlicerTag = "slicer";

        // slicer attributes
        public const string ReferencedCacheNameAttribute = "cache";
        public const string CaptionAttribute = "caption";
        public const string NameAttribute = "name";

        // metadata keys
        public const string SlicerFilePathRelativeToWorksheetMetaKey = "SlicerFilePathRelativeToWorksheet";
        public const string SlicerNameMetaKey = "SlicerName";
        public const string SlicerCacheNameMetaKey = "SlicerCacheName";
        public const string SlicerCacheDefinitionFileMetaKey = "SlicerCacheDefinitionFile";
        /// <summary>
        /// Same key string as TimelineConstants.PivotTableNameMetaKey.
        /// </summary>
        public const string PivotTableNameMetaKey = "PivotTableName";
        public const string PivotTableSheetRefMetaKey = "PivotTableSheetRef";
    }
}
