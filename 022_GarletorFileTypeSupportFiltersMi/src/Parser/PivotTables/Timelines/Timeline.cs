/*
 * Holds one timeline's caption, its name, the path of its timeline part and the cache definition
 * it uses.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    internal class Timeline
    {
        public TimelineCache CacheDefinition { get; set; }

        public string Caption { get; set; }

        public string TimelineFileRelativePath { get; set; }

        public string Name { get; set; }
    }
}
