/*
 * Holds one timeline cache's name, its source name and file path, and the name and sheet tab id of
 * its pivot table.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    internal class TimelineCache
    {
        public string  PivotTableSheetId  { get; set; }

        public string PivotTableName { get; set; }

        public string CacheName { get; set; }

        public string SourceName { get; set; }

        public string FileRelativePath { get; set; }
    }
}
