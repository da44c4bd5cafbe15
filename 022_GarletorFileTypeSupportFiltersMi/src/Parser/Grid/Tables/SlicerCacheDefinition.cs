using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables
{
    /// <summary>
    /// Holds info about a slicer cache, as required for table slicer 
    /// handling.
    /// </summary>
    internal class SlicerCacheDefinition
    {
        /// <summary>
        /// The "name" property from the x14:slicerCacheDefinition element..
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The "sourceName" property from the x14:slicerCacheDefinition element.
        /// This is likely to be the same as the table column name.
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// The "pivotTable/id" property from the x14:slicerCacheDefinition element.
        /// </summary>
        public string PivotTableSheetId { get; set; }

        /// <summary>
        /// The "pivotTable/name" property from the x14:slicerCacheDefinition element.
        /// </summary>
        /// <remarks>
        /// Likely to be something like "PivotTable1".
        /// </remarks>
        public string PivotTableName { get; set; }

        /// <summary>
        /// The workbook-relative path to this slicer cache, such as "/xl/slicerCaches/slicerCache1.xml".
        /// </summary>
        public string FileRelativePath { get; set; }
    }
}
